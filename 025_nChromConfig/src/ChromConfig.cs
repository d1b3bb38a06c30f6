/*
 * An editor for instrument configuration files: INI-style *.chromconfig files in the application's
 * System folder, read and written through the Windows profile API. InitMyComponent shows one
 * picture button per file. Clicking a button sets actchannel, backs up that file, and has
 * LoadParameters fill the ADC channel tabs, an optional DAD tab and five device tabs (pump,
 * sampler, detector, two auxiliaries). One panel of channel fields (pADC) and one pair of device
 * groups (gAdressing, gOpt) are moved into whichever tab is shown, so StoreProperties copies the
 * edits into per-channel and per-device arrays before the shown slot changes. SaveSettings writes
 * the arrays and fields back and removes unused keys with a line-rewriting helper; declining to
 * save copies the backup back over the file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using nChromConfig.Properties;
using RALRONEX;


namespace nChromConfig
{
    public class ChromConfig : System.Windows.Forms.Form
    {
        /// <summary>
        /// ANSI profile read: copies the value of KeyName in section AppName of FileName into
        /// ReturnedString, or DefaultKey when the key is missing, and returns the number of
        /// characters copied. Every caller here passes 256 as nSize, so longer values are cut to
        /// fit the buffer. A return of 0 is how the code tests for a key that is absent or empty.
        /// </summary>
        [DllImport("kernel32")]
        public static extern
        int GetPrivateProfileStringA(string AppName, string KeyName, string DefaultKey, [MarshalAs(UnmanagedType.LPStr)] StringBuilder ReturnedString, uint nSize, string FileName);

        /// <summary>
        /// ANSI profile write: creates or replaces KeyName in section AppName, creating the file
        /// and the section if needed. The code passes an empty Entry to blank a key while keeping
        /// its line.
        /// </summary>
        [DllImport("kernel32")]
        public static extern
        int WritePrivateProfileStringA(string AppName, string KeyName, string Entry, string FileName);

        /// <summary>
        /// Native board calls. getserial fills the buffer for the channel number given (the code
        /// uses 1 and 3). checkserial returns an int that the code treats as "accept this serial"
        /// when it is nonzero. set_URL receives the two network URLs with a fixed third argument of
        /// 200.
        /// </summary>
        [DllImport("ADPCI7.dll")]
        public static extern void getserial([MarshalAs(UnmanagedType.LPStr)] StringBuilder ReturnedString, Int16 channel);
        [DllImport("ADPCI7.dll")]
        public static extern void set_URL(String URL1, String URL2, Int16 Ival);
        [DllImport("ADPCI7.dll")]
        public static extern int checkserial(String serial);

        #region Controls
        internal System.Windows.Forms.Button bCreate;
        internal System.Windows.Forms.TabPage ModeTab2;
        internal System.Windows.Forms.ImageList IconList;
        internal System.Windows.Forms.TabPage ModeTab1;
        internal System.Windows.Forms.TabControl Propertytab;
        internal System.Windows.Forms.ImageList PicList;
        internal System.Windows.Forms.GroupBox GroupBox2;
        internal System.Windows.Forms.TabControl ChannelTab;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reloadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpContentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutChromStarConfigurationToolToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton tbSave;
        private System.Windows.Forms.ToolStripButton tbReload;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tbHelp;
        private System.Windows.Forms.ToolStripButton tbExit;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Button bSelDir;
        private System.Windows.Forms.TextBox tDefDir;
        /// <summary>
        /// Single panel of channel fields that OnChangeTab moves into whichever ADC channel tab
        /// paints. It only ever shows one channel, so its values must be copied into the
        /// per-channel arrays by StoreProperties before another channel is loaded into it.
        /// </summary>
        private System.Windows.Forms.Panel pADC;
        internal System.Windows.Forms.GroupBox GroupBox4;
        internal System.Windows.Forms.Label label37;
        internal System.Windows.Forms.TextBox tMax;
        internal System.Windows.Forms.Label label38;
        internal System.Windows.Forms.TextBox tMin;
        internal System.Windows.Forms.Label label39;
        internal System.Windows.Forms.Label Label18;
        internal System.Windows.Forms.ComboBox cboFilter;
        internal System.Windows.Forms.Label Label17;
        internal System.Windows.Forms.Label Label16;
        internal System.Windows.Forms.TextBox tNoise;
        internal System.Windows.Forms.TextBox tThresh;
        internal System.Windows.Forms.TextBox tSkim;
        internal System.Windows.Forms.Label Label15;
        internal System.Windows.Forms.TextBox tSliWi;
        internal System.Windows.Forms.Label Label10;
        internal System.Windows.Forms.Label Label9;
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.GroupBox GroupBox3;
        internal System.Windows.Forms.TextBox tFactor;
        internal System.Windows.Forms.TextBox tOffset;
        internal System.Windows.Forms.TextBox tDimension;
        internal System.Windows.Forms.TextBox tChannelName;
        /// <summary>
        /// Limited to 1..4 in the designer. OnChangeTab clamps file values into this range before
        /// assigning them, because a Value outside Minimum..Maximum throws.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown nudChannel;
        internal System.Windows.Forms.Label Label14;
        internal System.Windows.Forms.Label Label13;
        internal System.Windows.Forms.Label Label12;
        internal System.Windows.Forms.Label Label11;
        internal System.Windows.Forms.Label Label1;
        /// <summary>
        /// Network URL group. It is enabled only while channel 1 or 3 is shown, because channels
        /// 1–2 share the key URL1 and channels 3–4 share URL2.
        /// </summary>
        internal System.Windows.Forms.GroupBox gbNet;
        internal System.Windows.Forms.TextBox tUrl;
        internal System.Windows.Forms.CheckBox cbEther;
        private System.Windows.Forms.TabControl tInstrumentTypes;
        private System.Windows.Forms.TabPage tPump;
        private System.Windows.Forms.TabPage tAutosampler;
        private System.Windows.Forms.TabPage tDetector;
        /// <summary>
        /// Address group shared by all five device tabs. OnChangeInsTab moves it, together with
        /// gOpt, into the selected device tab, so its contents always belong to lastdevice.
        /// </summary>
        private System.Windows.Forms.GroupBox gAdressing;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TabPage tAux1;
        private System.Windows.Forms.TabPage tAux2;
        private System.Windows.Forms.Label label53;
        /// <summary>
        /// Hexadecimal entry limited to 1..15. OnChangeInsTab skips a stored Adr of "0", because
        /// assigning it would fall below Minimum and throw.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudAdr;
        private System.Windows.Forms.Label label52;
        /// <summary>
        /// Port 0..99. A port of 0 marks the device as unused: OnNudChange shows lDeaktivated, and
        /// SaveSettings deletes that device's keys instead of writing them.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudPort;
        private System.Windows.Forms.TextBox tDllName;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TextBox tFlow;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TextBox tPMax;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.TextBox tPMin;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.TextBox tCycle;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.GroupBox gOpt;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.TextBox toPar4;
        private System.Windows.Forms.TextBox toName3;
        private System.Windows.Forms.TextBox toPar3;
        private System.Windows.Forms.TextBox toName4;
        private System.Windows.Forms.TextBox toPar2;
        private System.Windows.Forms.TextBox toName1;
        private System.Windows.Forms.TextBox toPar1;
        private System.Windows.Forms.TextBox toName2;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.ToolStripLabel tslInstName;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolTip toolTipC;
        private System.Windows.Forms.TextBox tLoopVol;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.TextBox tMaxVol;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.TextBox tInjVol;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.CheckBox chkPro4;
        private System.Windows.Forms.CheckBox chkPro3;
        private System.Windows.Forms.CheckBox chkPro2;
        private System.Windows.Forms.CheckBox chkPro1;
        private System.Windows.Forms.TextBox tMaxInj;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.TextBox tWave;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.TextBox tRange;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.TextBox textBox10;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.TextBox textBox12;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.TextBox tDevice1;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.TextBox tDevice2;
        private System.Windows.Forms.Label label70;
        /// <summary>
        /// Red marker shown by OnNudChange while nudPort is 0. setRsPort hides it when a port above
        /// 0 arrives for the shown device.
        /// </summary>
        private System.Windows.Forms.Label lDeaktivated;
        private System.Windows.Forms.ToolStripButton tbWizzard;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ImageList Images;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Button bRemove;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Button bAdd;
        private System.Windows.Forms.CheckBox chRemStop;
        /// <summary>
        /// DAD parameter panel. OnChangeTab moves it into the tab named "DADTab" when that tab
        /// paints.
        /// </summary>
        private System.Windows.Forms.Panel pDad;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Button bDRemove;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Button bDAdd;
        internal System.Windows.Forms.GroupBox GroupBox6;
        internal System.Windows.Forms.Label label40;
        internal System.Windows.Forms.TextBox tDadWaveMax;
        internal System.Windows.Forms.Label label41;
        internal System.Windows.Forms.TextBox tDadWaveMin;
        internal System.Windows.Forms.Label label42;
        internal System.Windows.Forms.Label label20;
        internal System.Windows.Forms.TextBox tDadMax;
        internal System.Windows.Forms.Label Label50;
        internal System.Windows.Forms.TextBox tDadMin;
        internal System.Windows.Forms.Label Label51;
        internal System.Windows.Forms.Label Label27;
        internal System.Windows.Forms.ComboBox cboDadGolay;
        internal System.Windows.Forms.Label Label28;
        internal System.Windows.Forms.Label Label29;
        internal System.Windows.Forms.TextBox tDadNoise;
        internal System.Windows.Forms.TextBox tDadThresh;
        internal System.Windows.Forms.TextBox tDadSkim;
        internal System.Windows.Forms.Label Label30;
        internal System.Windows.Forms.TextBox tDadSli;
        internal System.Windows.Forms.Label Label31;
        internal System.Windows.Forms.Label Label32;
        internal System.Windows.Forms.Label Label33;
        internal System.Windows.Forms.Label Label34;
        internal System.Windows.Forms.Label Label35;
        internal System.Windows.Forms.GroupBox GroupBox5;
        internal System.Windows.Forms.Label label36;
        internal System.Windows.Forms.TextBox tInteg;
        internal System.Windows.Forms.Label Label22;
        internal System.Windows.Forms.TextBox tp4;
        internal System.Windows.Forms.Label Label26;
        internal System.Windows.Forms.Label Label25;
        internal System.Windows.Forms.TextBox tp3;
        internal System.Windows.Forms.TextBox tp2;
        internal System.Windows.Forms.Label Label23;
        internal System.Windows.Forms.Label Label24;
        internal System.Windows.Forms.ComboBox cboShutter;
        internal System.Windows.Forms.Label Label21;
        internal System.Windows.Forms.Label lResol;
        internal System.Windows.Forms.Label lDiodes;
        internal System.Windows.Forms.TextBox tp1;
        internal System.Windows.Forms.TextBox tp0;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.Label Label19;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.Button bRemDAD;
        private System.Windows.Forms.Label lBoards;
        /// <summary>
        /// Holds one button per configuration file. InitMyComponent fills it; CreateInstrument and
        /// tsChangePic_Click empty it and call InitMyComponent again to rebuild it.
        /// </summary>
        internal System.Windows.Forms.FlowLayoutPanel ExInstLayout;
        /// <summary>
        /// Panel for creating a new instrument. bCreate_Click brings it to the front, and
        /// ButtonClick and CreateInstrument hide it.
        /// </summary>
        private System.Windows.Forms.Panel pCreate;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Button bLoadPicture;
        private System.Windows.Forms.Label lPicture;
        private System.Windows.Forms.TextBox tNew;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.PictureBox pInsCreate;
        private System.Windows.Forms.Label lCrea;
        private System.Windows.Forms.CheckBox cUseNet;
        private System.Windows.Forms.ToolStripMenuItem sdvancedSettingsToolStripMenuItem;
        private System.Windows.Forms.TextBox tVisu;
        private System.Windows.Forms.Label lViz;
        private System.Windows.Forms.Button bVizOpen;
        private System.Windows.Forms.ToolTip toolTipT;
        /// <summary>
        /// Placeholder picture shown until the first instrument is selected. ButtonClick hides it.
        /// </summary>
        private System.Windows.Forms.PictureBox pNoInstrument;
        private System.Windows.Forms.ToolStripButton tsChangePic;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        #endregion

        #region GlobaleParameter
        /// <summary>
        /// Static so that the static GetResourceString can use it. Each ChromConfig constructor
        /// assigns it again.
        /// </summary>
        private static ResourceManager _rm;
        RALRONEX.ConfigFileReader ConfigData;
        /// <summary>
        /// Documentation editor for the open file. ButtonClick and tbReload_Click create it with
        /// DocPage and dispose the previous one first. SaveSettings saves it as its last step.
        /// </summary>
        Doku Dokumentation;

        System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Full paths of the *.chromconfig files found by InitMyComponent, in the order
        /// Directory.GetFiles returned them. Button N maps to element N-1, and actchannel indexes
        /// this array.
        /// </summary>
        string[] configuration_files;
        /// <summary>
        /// Index of the open file in configuration_files, not an ADC channel. It is -1 until a
        /// button is clicked, and LoadParameters, the wizard, the picture change and advanced
        /// settings all check for that.
        /// </summary>
        private int actchannel = -1;
        /// <summary>
        /// Tab pages by position: up to four ADC channels plus the DAD tab, hence length 5.
        /// </summary>
        private TabPage[] ChannelTabx;
        /// <summary>
        /// 1-based channel whose values the ADC panel last showed; 0 before any channel tab has
        /// painted. OnChangeTab compares against it so that only a real switch reloads the panel,
        /// and Onselect uses lastchannel - 1 as the slot being left.
        /// </summary>
        private int lastchannel = 0;
        /// <summary>
        /// Device tab index (0 pump … 4 Aux2) last selected. beforInstTabIndexChage commits this
        /// slot before the device tab changes, and OnNudChange marks it loaded.
        /// </summary>
        private int lastdevice = 0;
        /// <summary>
        /// Number of pages currently in ChannelTab, the DAD tab included. New channel tabs go at
        /// LastIndex, or one position earlier when the DAD tab is last.
        /// </summary>
        private int LastIndex = 0;
        /// <summary>
        /// Stored in each instrument button's Tag. ButtonIndex is 1-based into configuration_files.
        /// ButtonName is the file name without extension, shown as tooltip and toolbar caption.
        /// </summary>
        public class BUTTONPROP
        {
            public int ButtonIndex;
            public string ButtonName;
        };
        /// <summary>
        /// Per ADC channel: true once its values are in the sz* arrays, so OnChangeTab refills the
        /// panel from memory instead of the file. ButtonClick and tbReload_Click reset all four.
        /// </summary>
        private bool[] bloaded;
        /// <summary>
        /// Per device (5 slots): the same role for the device arrays in OnChangeInsTab. setMultAdr
        /// and OnNudChange also set it.
        /// </summary>
        private bool[] bInsloaded;
        /// <summary>
        /// Per channel slot: the number written as ChannelN. 0 means the slot is switched off,
        /// which SaveSettings writes as an empty value (or as a deleted key for Channel1).
        /// </summary>
        private decimal[] iChannelNo;
        private string[] szChannelName;
        private string[] szChannelFactor;
        private string[] szChannelOffset;
        private string[] szChannelDimension;
        /// <summary>
        /// Indexed [device 0..4, option slot 0..3]: the checkbox state of each device's four
        /// optional parameters. szOpName and szOptPar use the same indexing for name and value.
        /// </summary>
        private bool[,] bProgrammable;
        private decimal[] iRSPort;
        private decimal[] iMultAdr;
        private int[] iUseNet;
        private string[] szMultComDll;
        private string[,] szOpName;
        private string[,] szOptPar;
        /// <summary>
        /// These peak settings are shared by all ADC channels: one value each, committed from the
        /// panel by StoreProperties and written once to the ADC section.
        /// </summary>
        private string szSliwi;
        private string szNoise;
        private string szThresh;
        private string szSkim;
        /// <summary>
        /// Numeric value of the filter combo. It keeps its previous value when the combo text is
        /// empty.
        /// </summary>
        private int iGolay;
        private string szMax;
        private string szMin;
        /// <summary>
        /// Image file name, without directory, chosen in bLoadPicture_Click or tsChangePic_Click.
        /// CreateInstrument writes it and then opens the first button whose Name equals it.
        /// </summary>
        private string szPicture;
        /// <summary>
        /// Tab page that hosts Dokumentation.DocPanel. It is removed and replaced whenever another
        /// instrument is opened or reloaded.
        /// </summary>
        private TabPage DocPage;
        /// <summary>
        /// 256-character buffers filled by getserial or from the Board1/Board2 keys. LoadParameters
        /// empties them when no URL1 is configured.
        /// </summary>
        private StringBuilder sbADC1;
        private StringBuilder sbADC2;
        /// <summary>
        /// Path of the copy made when an instrument is opened: the file path minus its last six
        /// characters plus "backup", so Lab.chromconfig becomes Lab.chrombackup. It is used to undo
        /// unsaved edits and is deleted on switch and on close.
        /// </summary>
        private string szConfigBackup;
        /// <summary>
        /// Unsaved-changes flag. OnTextChange sets it; SaveSettings clears it and so does the end
        /// of LoadParameters. ButtonClick and onExit use it to decide whether to prompt.
        /// </summary>
        private bool bSaveFlag = false;
        /// <summary>
        /// Set by any edit and cleared by StoreProperties. Onselect and OnLeave check it to know
        /// that the panel holds values not yet copied into the arrays.
        /// </summary>
        private bool StoreFlag = false;
        /// <summary>
        /// True while a DAD tab exists. SaveSettings writes the DAD section only then.
        /// </summary>
        private bool bDad = false;
        #endregion

        #region INIT Members
        /// <summary>
        /// Sizes the per-channel arrays at 4 and the per-device arrays at 5. InitializeComponent
        /// must run before InitMyComponent, because the latter adds buttons to ExInstLayout and
        /// writes tVisu. The native serial buffers are created last, since they are only used after
        /// a button click.
        /// </summary>
        public ChromConfig()
        {
            _rm = new ResourceManager("nChromConfig.Strings.Strings", Assembly.GetExecutingAssembly());
            iChannelNo = new decimal[4];
            szChannelName = new string[4];
            szChannelDimension = new string[4];
            szChannelFactor = new string[4];
            szChannelOffset = new string[4];
            bloaded = new bool[4];

            iRSPort = new decimal[5];
            iMultAdr = new decimal[5];
            szMultComDll = new string[5];
            iUseNet = new int[5];
            szOpName = new string[5, 4];
            szOptPar = new string[5, 4];
            bInsloaded = new bool[5];
            bProgrammable = new bool[5, 4];

            InitializeComponent();
            InitMyComponent();
            // Moves the placeholder picture to a fixed spot, overriding the position taken from
            // the designer resources.
            pNoInstrument.Location = new Point(132, 64);

            sbADC1 = new StringBuilder("", 256);
            sbADC2 = new StringBuilder("", 256);
        }

        /// <summary>
        /// Disposes the designer container, which owns the image lists and tooltips created with
        /// it, then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Looks a string up in the Strings resource set. A lookup that throws returns the text
        /// "ResourceError". A name that is simply absent makes GetString return null, which callers
        /// receive as is.
        /// </summary>
        public static string GetResourceString(string StringName)
        {
            try
            {
                return _rm.GetString(StringName);
            }
            catch (Exception)
            {
                return "ResourceError";
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. Besides building controls it wires the behaviour the class relies on.
        /// Most value fields raise OnTextChange and nudPort raises OnNudChange. ChannelTab's
        /// Selecting runs Onselect and its Leave runs OnLostFocus. The device tabs run
        /// beforInstTabIndexChage before a switch and OnChangeInsTab after it. The form's
        /// Deactivate and Leave commit the channel, and FormClosing runs onExit. The DAD add/remove
        /// buttons share bAdd_Click and bRemove_Click with the ADC panel. pADC and pDad start on
        /// the form itself and are moved into tabs at run time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChromConfig));
            this.ModeTab2 = new System.Windows.Forms.TabPage();
            this.bVizOpen = new System.Windows.Forms.Button();
            this.tVisu = new System.Windows.Forms.TextBox();
            this.lViz = new System.Windows.Forms.Label();
            this.tInstrumentTypes = new System.Windows.Forms.TabControl();
            this.tPump = new System.Windows.Forms.TabPage();
            this.gOpt = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.chkPro4 = new System.Windows.Forms.CheckBox();
            this.chkPro3 = new System.Windows.Forms.CheckBox();
            this.chkPro2 = new System.Windows.Forms.CheckBox();
            this.chkPro1 = new System.Windows.Forms.CheckBox();
            this.label56 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.toPar4 = new System.Windows.Forms.TextBox();
            this.toName3 = new System.Windows.Forms.TextBox();
            this.toPar3 = new System.Windows.Forms.TextBox();
            this.toName4 = new System.Windows.Forms.TextBox();
            this.toPar2 = new System.Windows.Forms.TextBox();
            this.toName1 = new System.Windows.Forms.TextBox();
            this.toPar1 = new System.Windows.Forms.TextBox();
            this.toName2 = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.tCycle = new System.Windows.Forms.TextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.tPMax = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.tPMin = new System.Windows.Forms.TextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.tFlow = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.gAdressing = new System.Windows.Forms.GroupBox();
            this.cUseNet = new System.Windows.Forms.CheckBox();
            this.lDeaktivated = new System.Windows.Forms.Label();
            this.tDllName = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.nudAdr = new System.Windows.Forms.NumericUpDown();
            this.label52 = new System.Windows.Forms.Label();
            this.nudPort = new System.Windows.Forms.NumericUpDown();
            this.label49 = new System.Windows.Forms.Label();
            this.tAutosampler = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.tMaxInj = new System.Windows.Forms.TextBox();
            this.label65 = new System.Windows.Forms.Label();
            this.tLoopVol = new System.Windows.Forms.TextBox();
            this.label64 = new System.Windows.Forms.Label();
            this.tMaxVol = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.tInjVol = new System.Windows.Forms.TextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.tDetector = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.tWave = new System.Windows.Forms.TextBox();
            this.label71 = new System.Windows.Forms.Label();
            this.tRange = new System.Windows.Forms.TextBox();
            this.label72 = new System.Windows.Forms.Label();
            this.tAux1 = new System.Windows.Forms.TabPage();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.tDevice1 = new System.Windows.Forms.TextBox();
            this.label73 = new System.Windows.Forms.Label();
            this.tAux2 = new System.Windows.Forms.TabPage();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.tDevice2 = new System.Windows.Forms.TextBox();
            this.label70 = new System.Windows.Forms.Label();
            this.IconList = new System.Windows.Forms.ImageList(this.components);
            this.ModeTab1 = new System.Windows.Forms.TabPage();
            this.lBoards = new System.Windows.Forms.Label();
            this.bSelDir = new System.Windows.Forms.Button();
            this.tDefDir = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.ChannelTab = new System.Windows.Forms.TabControl();
            this.Propertytab = new System.Windows.Forms.TabControl();
            this.PicList = new System.Windows.Forms.ImageList(this.components);
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.bCreate = new System.Windows.Forms.Button();
            this.Images = new System.Windows.Forms.ImageList(this.components);
            this.ExInstLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutChromStarConfigurationToolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sdvancedSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tbSave = new System.Windows.Forms.ToolStripButton();
            this.tbReload = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbHelp = new System.Windows.Forms.ToolStripButton();
            this.tbExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbWizzard = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsChangePic = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tslInstName = new System.Windows.Forms.ToolStripLabel();
            this.pADC = new System.Windows.Forms.Panel();
            this.label48 = new System.Windows.Forms.Label();
            this.bRemove = new System.Windows.Forms.Button();
            this.label47 = new System.Windows.Forms.Label();
            this.bAdd = new System.Windows.Forms.Button();
            this.gbNet = new System.Windows.Forms.GroupBox();
            this.tUrl = new System.Windows.Forms.TextBox();
            this.cbEther = new System.Windows.Forms.CheckBox();
            this.GroupBox3 = new System.Windows.Forms.GroupBox();
            this.chRemStop = new System.Windows.Forms.CheckBox();
            this.tFactor = new System.Windows.Forms.TextBox();
            this.tOffset = new System.Windows.Forms.TextBox();
            this.tDimension = new System.Windows.Forms.TextBox();
            this.tChannelName = new System.Windows.Forms.TextBox();
            this.nudChannel = new System.Windows.Forms.NumericUpDown();
            this.Label14 = new System.Windows.Forms.Label();
            this.Label13 = new System.Windows.Forms.Label();
            this.Label12 = new System.Windows.Forms.Label();
            this.Label11 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.GroupBox4 = new System.Windows.Forms.GroupBox();
            this.label37 = new System.Windows.Forms.Label();
            this.tMax = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.tMin = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.Label18 = new System.Windows.Forms.Label();
            this.cboFilter = new System.Windows.Forms.ComboBox();
            this.Label17 = new System.Windows.Forms.Label();
            this.Label16 = new System.Windows.Forms.Label();
            this.tNoise = new System.Windows.Forms.TextBox();
            this.tThresh = new System.Windows.Forms.TextBox();
            this.tSkim = new System.Windows.Forms.TextBox();
            this.Label15 = new System.Windows.Forms.Label();
            this.tSliWi = new System.Windows.Forms.TextBox();
            this.Label10 = new System.Windows.Forms.Label();
            this.Label9 = new System.Windows.Forms.Label();
            this.Label8 = new System.Windows.Forms.Label();
            this.Label7 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.toolTipC = new System.Windows.Forms.ToolTip(this.components);
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.textBox10 = new System.Windows.Forms.TextBox();
            this.label68 = new System.Windows.Forms.Label();
            this.textBox12 = new System.Windows.Forms.TextBox();
            this.label69 = new System.Windows.Forms.Label();
            this.pDad = new System.Windows.Forms.Panel();
            this.label81 = new System.Windows.Forms.Label();
            this.label80 = new System.Windows.Forms.Label();
            this.bRemDAD = new System.Windows.Forms.Button();
            this.label79 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.bDRemove = new System.Windows.Forms.Button();
            this.label77 = new System.Windows.Forms.Label();
            this.bDAdd = new System.Windows.Forms.Button();
            this.GroupBox6 = new System.Windows.Forms.GroupBox();
            this.label40 = new System.Windows.Forms.Label();
            this.tDadWaveMax = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.tDadWaveMin = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.tDadMax = new System.Windows.Forms.TextBox();
            this.Label50 = new System.Windows.Forms.Label();
            this.tDadMin = new System.Windows.Forms.TextBox();
            this.Label51 = new System.Windows.Forms.Label();
            this.Label27 = new System.Windows.Forms.Label();
            this.cboDadGolay = new System.Windows.Forms.ComboBox();
            this.Label28 = new System.Windows.Forms.Label();
            this.Label29 = new System.Windows.Forms.Label();
            this.tDadNoise = new System.Windows.Forms.TextBox();
            this.tDadThresh = new System.Windows.Forms.TextBox();
            this.tDadSkim = new System.Windows.Forms.TextBox();
            this.Label30 = new System.Windows.Forms.Label();
            this.tDadSli = new System.Windows.Forms.TextBox();
            this.Label31 = new System.Windows.Forms.Label();
            this.Label32 = new System.Windows.Forms.Label();
            this.Label33 = new System.Windows.Forms.Label();
            this.Label34 = new System.Windows.Forms.Label();
            this.Label35 = new System.Windows.Forms.Label();
            this.GroupBox5 = new System.Windows.Forms.GroupBox();
            this.label36 = new System.Windows.Forms.Label();
            this.tInteg = new System.Windows.Forms.TextBox();
            this.Label22 = new System.Windows.Forms.Label();
            this.tp4 = new System.Windows.Forms.TextBox();
            this.Label26 = new System.Windows.Forms.Label();
            this.Label25 = new System.Windows.Forms.Label();
            this.tp3 = new System.Windows.Forms.TextBox();
            this.tp2 = new System.Windows.Forms.TextBox();
            this.Label23 = new System.Windows.Forms.Label();
            this.Label24 = new System.Windows.Forms.Label();
            this.cboShutter = new System.Windows.Forms.ComboBox();
            this.Label21 = new System.Windows.Forms.Label();
            this.lResol = new System.Windows.Forms.Label();
            this.lDiodes = new System.Windows.Forms.Label();
            this.tp1 = new System.Windows.Forms.TextBox();
            this.tp0 = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label19 = new System.Windows.Forms.Label();
            this.pCreate = new System.Windows.Forms.Panel();
            this.lCrea = new System.Windows.Forms.Label();
            this.pInsCreate = new System.Windows.Forms.PictureBox();
            this.label45 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.bLoadPicture = new System.Windows.Forms.Button();
            this.lPicture = new System.Windows.Forms.Label();
            this.tNew = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.pNoInstrument = new System.Windows.Forms.PictureBox();
            this.toolTipT = new System.Windows.Forms.ToolTip(this.components);
            this.ModeTab2.SuspendLayout();
            this.tInstrumentTypes.SuspendLayout();
            this.tPump.SuspendLayout();
            this.gOpt.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.gAdressing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAdr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).BeginInit();
            this.tAutosampler.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tDetector.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.tAux1.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.tAux2.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.ModeTab1.SuspendLayout();
            this.Propertytab.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.pADC.SuspendLayout();
            this.gbNet.SuspendLayout();
            this.GroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudChannel)).BeginInit();
            this.GroupBox4.SuspendLayout();
            this.pDad.SuspendLayout();
            this.GroupBox6.SuspendLayout();
            this.GroupBox5.SuspendLayout();
            this.pCreate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pInsCreate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pNoInstrument)).BeginInit();
            this.SuspendLayout();
            // 
            // ModeTab2
            // 
            this.ModeTab2.Controls.Add(this.bVizOpen);
            this.ModeTab2.Controls.Add(this.tVisu);
            this.ModeTab2.Controls.Add(this.lViz);
            this.ModeTab2.Controls.Add(this.tInstrumentTypes);
            resources.ApplyResources(this.ModeTab2, "ModeTab2");
            this.ModeTab2.Name = "ModeTab2";
            this.ModeTab2.UseVisualStyleBackColor = true;
            // 
            // bVizOpen
            // 
            resources.ApplyResources(this.bVizOpen, "bVizOpen");
            this.bVizOpen.Image = global::nChromConfig.Properties.Resources.OpenBackground;
            this.bVizOpen.Name = "bVizOpen";
            this.bVizOpen.UseVisualStyleBackColor = true;
            this.bVizOpen.Click += new System.EventHandler(this.bVizOpen_Click);
            this.bVizOpen.MouseHover += new System.EventHandler(this.ShowTip);
            // 
            // tVisu
            // 
            resources.ApplyResources(this.tVisu, "tVisu");
            this.tVisu.Name = "tVisu";
            this.tVisu.MouseHover += new System.EventHandler(this.showTT);
            // 
            // lViz
            // 
            resources.ApplyResources(this.lViz, "lViz");
            this.lViz.Name = "lViz";
            // 
            // tInstrumentTypes
            // 
            this.tInstrumentTypes.Controls.Add(this.tPump);
            this.tInstrumentTypes.Controls.Add(this.tAutosampler);
            this.tInstrumentTypes.Controls.Add(this.tDetector);
            this.tInstrumentTypes.Controls.Add(this.tAux1);
            this.tInstrumentTypes.Controls.Add(this.tAux2);
            resources.ApplyResources(this.tInstrumentTypes, "tInstrumentTypes");
            this.tInstrumentTypes.Name = "tInstrumentTypes";
            this.tInstrumentTypes.SelectedIndex = 0;
            this.tInstrumentTypes.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.beforInstTabIndexChage);
            this.tInstrumentTypes.SelectedIndexChanged += new System.EventHandler(this.OnChangeInsTab);
            // 
            // tPump
            // 
            this.tPump.Controls.Add(this.gOpt);
            this.tPump.Controls.Add(this.groupBox7);
            this.tPump.Controls.Add(this.gAdressing);
            resources.ApplyResources(this.tPump, "tPump");
            this.tPump.Name = "tPump";
            this.tPump.UseVisualStyleBackColor = true;
            // 
            // gOpt
            // 
            this.gOpt.Controls.Add(this.groupBox9);
            this.gOpt.Controls.Add(this.label56);
            this.gOpt.Controls.Add(this.label62);
            this.gOpt.Controls.Add(this.label61);
            this.gOpt.Controls.Add(this.label60);
            this.gOpt.Controls.Add(this.toPar4);
            this.gOpt.Controls.Add(this.toName3);
            this.gOpt.Controls.Add(this.toPar3);
            this.gOpt.Controls.Add(this.toName4);
            this.gOpt.Controls.Add(this.toPar2);
            this.gOpt.Controls.Add(this.toName1);
            this.gOpt.Controls.Add(this.toPar1);
            this.gOpt.Controls.Add(this.toName2);
            resources.ApplyResources(this.gOpt, "gOpt");
            this.gOpt.Name = "gOpt";
            this.gOpt.TabStop = false;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.chkPro4);
            this.groupBox9.Controls.Add(this.chkPro3);
            this.groupBox9.Controls.Add(this.chkPro2);
            this.groupBox9.Controls.Add(this.chkPro1);
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // chkPro4
            // 
            resources.ApplyResources(this.chkPro4, "chkPro4");
            this.chkPro4.Name = "chkPro4";
            this.chkPro4.UseVisualStyleBackColor = true;
            // 
            // chkPro3
            // 
            resources.ApplyResources(this.chkPro3, "chkPro3");
            this.chkPro3.Name = "chkPro3";
            this.chkPro3.UseVisualStyleBackColor = true;
            // 
            // chkPro2
            // 
            resources.ApplyResources(this.chkPro2, "chkPro2");
            this.chkPro2.Name = "chkPro2";
            this.chkPro2.UseVisualStyleBackColor = true;
            // 
            // chkPro1
            // 
            resources.ApplyResources(this.chkPro1, "chkPro1");
            this.chkPro1.Name = "chkPro1";
            this.chkPro1.UseVisualStyleBackColor = true;
            // 
            // label56
            // 
            resources.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.Name = "label62";
            // 
            // label61
            // 
            resources.ApplyResources(this.label61, "label61");
            this.label61.Name = "label61";
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            // 
            // toPar4
            // 
            resources.ApplyResources(this.toPar4, "toPar4");
            this.toPar4.Name = "toPar4";
            this.toPar4.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // toName3
            // 
            resources.ApplyResources(this.toName3, "toName3");
            this.toName3.Name = "toName3";
            this.toName3.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // toPar3
            // 
            resources.ApplyResources(this.toPar3, "toPar3");
            this.toPar3.Name = "toPar3";
            this.toPar3.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // toName4
            // 
            resources.ApplyResources(this.toName4, "toName4");
            this.toName4.Name = "toName4";
            this.toName4.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // toPar2
            // 
            resources.ApplyResources(this.toPar2, "toPar2");
            this.toPar2.Name = "toPar2";
            this.toPar2.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // toName1
            // 
            resources.ApplyResources(this.toName1, "toName1");
            this.toName1.Name = "toName1";
            this.toName1.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // toPar1
            // 
            resources.ApplyResources(this.toPar1, "toPar1");
            this.toPar1.Name = "toPar1";
            this.toPar1.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // toName2
            // 
            resources.ApplyResources(this.toName2, "toName2");
            this.toName2.Name = "toName2";
            this.toName2.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.tCycle);
            this.groupBox7.Controls.Add(this.label63);
            this.groupBox7.Controls.Add(this.tPMax);
            this.groupBox7.Controls.Add(this.label59);
            this.groupBox7.Controls.Add(this.tPMin);
            this.groupBox7.Controls.Add(this.label58);
            this.groupBox7.Controls.Add(this.tFlow);
            this.groupBox7.Controls.Add(this.label54);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // tCycle
            // 
            resources.ApplyResources(this.tCycle, "tCycle");
            this.tCycle.Name = "tCycle";
            this.tCycle.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // label63
            // 
            resources.ApplyResources(this.label63, "label63");
            this.label63.Name = "label63";
            // 
            // tPMax
            // 
            resources.ApplyResources(this.tPMax, "tPMax");
            this.tPMax.Name = "tPMax";
            this.tPMax.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // label59
            // 
            resources.ApplyResources(this.label59, "label59");
            this.label59.Name = "label59";
            // 
            // tPMin
            // 
            resources.ApplyResources(this.tPMin, "tPMin");
            this.tPMin.Name = "tPMin";
            this.tPMin.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // label58
            // 
            resources.ApplyResources(this.label58, "label58");
            this.label58.Name = "label58";
            // 
            // tFlow
            // 
            resources.ApplyResources(this.tFlow, "tFlow");
            this.tFlow.Name = "tFlow";
            this.tFlow.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            // 
            // gAdressing
            // 
            this.gAdressing.Controls.Add(this.cUseNet);
            this.gAdressing.Controls.Add(this.lDeaktivated);
            this.gAdressing.Controls.Add(this.tDllName);
            this.gAdressing.Controls.Add(this.label53);
            this.gAdressing.Controls.Add(this.nudAdr);
            this.gAdressing.Controls.Add(this.label52);
            this.gAdressing.Controls.Add(this.nudPort);
            this.gAdressing.Controls.Add(this.label49);
            resources.ApplyResources(this.gAdressing, "gAdressing");
            this.gAdressing.Name = "gAdressing";
            this.gAdressing.TabStop = false;
            // 
            // cUseNet
            // 
            resources.ApplyResources(this.cUseNet, "cUseNet");
            this.cUseNet.Name = "cUseNet";
            this.cUseNet.UseVisualStyleBackColor = true;
            // 
            // lDeaktivated
            // 
            resources.ApplyResources(this.lDeaktivated, "lDeaktivated");
            this.lDeaktivated.ForeColor = System.Drawing.Color.Red;
            this.lDeaktivated.Name = "lDeaktivated";
            // 
            // tDllName
            // 
            resources.ApplyResources(this.tDllName, "tDllName");
            this.tDllName.Name = "tDllName";
            this.tDllName.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // label53
            // 
            resources.ApplyResources(this.label53, "label53");
            this.label53.Name = "label53";
            // 
            // nudAdr
            // 
            this.nudAdr.Hexadecimal = true;
            resources.ApplyResources(this.nudAdr, "nudAdr");
            this.nudAdr.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
            this.nudAdr.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudAdr.Name = "nudAdr";
            this.nudAdr.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudAdr.ValueChanged += new System.EventHandler(this.OnTextChange);
            // 
            // label52
            // 
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            // 
            // nudPort
            // 
            resources.ApplyResources(this.nudPort, "nudPort");
            this.nudPort.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.nudPort.Name = "nudPort";
            this.nudPort.ValueChanged += new System.EventHandler(this.OnNudChange);
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            // 
            // tAutosampler
            // 
            this.tAutosampler.Controls.Add(this.groupBox8);
            resources.ApplyResources(this.tAutosampler, "tAutosampler");
            this.tAutosampler.Name = "tAutosampler";
            this.tAutosampler.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.tMaxInj);
            this.groupBox8.Controls.Add(this.label65);
            this.groupBox8.Controls.Add(this.tLoopVol);
            this.groupBox8.Controls.Add(this.label64);
            this.groupBox8.Controls.Add(this.tMaxVol);
            this.groupBox8.Controls.Add(this.label57);
            this.groupBox8.Controls.Add(this.tInjVol);
            this.groupBox8.Controls.Add(this.label55);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // tMaxInj
            // 
            resources.ApplyResources(this.tMaxInj, "tMaxInj");
            this.tMaxInj.Name = "tMaxInj";
            this.tMaxInj.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // label65
            // 
            resources.ApplyResources(this.label65, "label65");
            this.label65.Name = "label65";
            // 
            // tLoopVol
            // 
            resources.ApplyResources(this.tLoopVol, "tLoopVol");
            this.tLoopVol.Name = "tLoopVol";
            this.tLoopVol.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // label64
            // 
            resources.ApplyResources(this.label64, "label64");
            this.label64.Name = "label64";
            // 
            // tMaxVol
            // 
            resources.ApplyResources(this.tMaxVol, "tMaxVol");
            this.tMaxVol.Name = "tMaxVol";
            this.tMaxVol.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // label57
            // 
            resources.ApplyResources(this.label57, "label57");
            this.label57.Name = "label57";
            // 
            // tInjVol
            // 
            resources.ApplyResources(this.tInjVol, "tInjVol");
            this.tInjVol.Name = "tInjVol";
            this.tInjVol.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // label55
            // 
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            // 
            // tDetector
            // 
            this.tDetector.Controls.Add(this.groupBox10);
            resources.ApplyResources(this.tDetector, "tDetector");
            this.tDetector.Name = "tDetector";
            this.tDetector.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.tWave);
            this.groupBox10.Controls.Add(this.label71);
            this.groupBox10.Controls.Add(this.tRange);
            this.groupBox10.Controls.Add(this.label72);
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // tWave
            // 
            resources.ApplyResources(this.tWave, "tWave");
            this.tWave.Name = "tWave";
            this.tWave.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // label71
            // 
            resources.ApplyResources(this.label71, "label71");
            this.label71.Name = "label71";
            // 
            // tRange
            // 
            resources.ApplyResources(this.tRange, "tRange");
            this.tRange.Name = "tRange";
            this.tRange.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // label72
            // 
            resources.ApplyResources(this.label72, "label72");
            this.label72.Name = "label72";
            // 
            // tAux1
            // 
            this.tAux1.Controls.Add(this.groupBox11);
            resources.ApplyResources(this.tAux1, "tAux1");
            this.tAux1.Name = "tAux1";
            this.tAux1.UseVisualStyleBackColor = true;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.tDevice1);
            this.groupBox11.Controls.Add(this.label73);
            resources.ApplyResources(this.groupBox11, "groupBox11");
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.TabStop = false;
            // 
            // tDevice1
            // 
            resources.ApplyResources(this.tDevice1, "tDevice1");
            this.tDevice1.Name = "tDevice1";
            this.tDevice1.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // label73
            // 
            resources.ApplyResources(this.label73, "label73");
            this.label73.Name = "label73";
            // 
            // tAux2
            // 
            this.tAux2.Controls.Add(this.groupBox12);
            resources.ApplyResources(this.tAux2, "tAux2");
            this.tAux2.Name = "tAux2";
            this.tAux2.UseVisualStyleBackColor = true;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.tDevice2);
            this.groupBox12.Controls.Add(this.label70);
            resources.ApplyResources(this.groupBox12, "groupBox12");
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.TabStop = false;
            // 
            // tDevice2
            // 
            resources.ApplyResources(this.tDevice2, "tDevice2");
            this.tDevice2.Name = "tDevice2";
            this.tDevice2.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // label70
            // 
            resources.ApplyResources(this.label70, "label70");
            this.label70.Name = "label70";
            // 
            // IconList
            // 
            this.IconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconList.ImageStream")));
            global::nChromConfig.Properties.Resources.FillBlank(this.IconList, 15);
            this.IconList.TransparentColor = System.Drawing.Color.Transparent;
            this.IconList.Images.SetKeyName(0, "DADICO.bmp");
            this.IconList.Images.SetKeyName(1, "RunIco.bmp");
            this.IconList.Images.SetKeyName(2, "editor.bmp");
            this.IconList.Images.SetKeyName(3, "exit.bmp");
            this.IconList.Images.SetKeyName(4, "eye.bmp");
            this.IconList.Images.SetKeyName(5, "Help.bmp");
            this.IconList.Images.SetKeyName(6, "New.bmp");
            this.IconList.Images.SetKeyName(7, "open.BMP");
            this.IconList.Images.SetKeyName(8, "printer.bmp");
            this.IconList.Images.SetKeyName(9, "save.bmp");
            this.IconList.Images.SetKeyName(10, "saveas.bmp");
            this.IconList.Images.SetKeyName(11, "setup.bmp");
            this.IconList.Images.SetKeyName(12, "trafficgreen.bmp");
            this.IconList.Images.SetKeyName(13, "trafficred.bmp");
            this.IconList.Images.SetKeyName(14, "trafficyellow.bmp");
            // 
            // ModeTab1
            // 
            this.ModeTab1.Controls.Add(this.lBoards);
            this.ModeTab1.Controls.Add(this.bSelDir);
            this.ModeTab1.Controls.Add(this.tDefDir);
            this.ModeTab1.Controls.Add(this.label46);
            this.ModeTab1.Controls.Add(this.ChannelTab);
            resources.ApplyResources(this.ModeTab1, "ModeTab1");
            this.ModeTab1.Name = "ModeTab1";
            this.ModeTab1.UseVisualStyleBackColor = true;
            // 
            // lBoards
            // 
            resources.ApplyResources(this.lBoards, "lBoards");
            this.lBoards.Name = "lBoards";
            // 
            // bSelDir
            // 
            this.bSelDir.Image = global::nChromConfig.Properties.Resources.Directory;
            resources.ApplyResources(this.bSelDir, "bSelDir");
            this.bSelDir.Name = "bSelDir";
            this.bSelDir.UseVisualStyleBackColor = true;
            this.bSelDir.Click += new System.EventHandler(this.bSelDir_Click);
            // 
            // tDefDir
            // 
            resources.ApplyResources(this.tDefDir, "tDefDir");
            this.tDefDir.Name = "tDefDir";
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            // 
            // ChannelTab
            // 
            this.ChannelTab.ImageList = this.IconList;
            resources.ApplyResources(this.ChannelTab, "ChannelTab");
            this.ChannelTab.Name = "ChannelTab";
            this.ChannelTab.SelectedIndex = 0;
            this.ChannelTab.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.Onselect);
            this.ChannelTab.Leave += new System.EventHandler(this.OnLostFocus);
            // 
            // Propertytab
            // 
            this.Propertytab.Controls.Add(this.ModeTab1);
            this.Propertytab.Controls.Add(this.ModeTab2);
            this.Propertytab.ImageList = this.PicList;
            resources.ApplyResources(this.Propertytab, "Propertytab");
            this.Propertytab.Multiline = true;
            this.Propertytab.Name = "Propertytab";
            this.Propertytab.SelectedIndex = 0;
            // 
            // PicList
            // 
            this.PicList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PicList.ImageStream")));
            global::nChromConfig.Properties.Resources.FillBlank(this.PicList, 6);
            this.PicList.TransparentColor = System.Drawing.Color.Silver;
            this.PicList.Images.SetKeyName(0, "instru2.bmp");
            this.PicList.Images.SetKeyName(1, "anlagebit.bmp");
            this.PicList.Images.SetKeyName(2, "Chrombitc.bmp");
            this.PicList.Images.SetKeyName(3, "instruWizzsoft.bmp");
            this.PicList.Images.SetKeyName(4, "Docu.bmp");
            this.PicList.Images.SetKeyName(5, "instru.bmp");
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.bCreate);
            this.GroupBox2.Controls.Add(this.ExInstLayout);
            resources.ApplyResources(this.GroupBox2, "GroupBox2");
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.TabStop = false;
            // 
            // bCreate
            // 
            this.bCreate.FlatAppearance.BorderColor = System.Drawing.Color.Tan;
            resources.ApplyResources(this.bCreate, "bCreate");
            this.bCreate.ImageList = this.Images;
            this.bCreate.Name = "bCreate";
            this.bCreate.UseVisualStyleBackColor = false;
            this.bCreate.Click += new System.EventHandler(this.bCreate_Click);
            // 
            // Images
            // 
            this.Images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Images.ImageStream")));
            global::nChromConfig.Properties.Resources.FillBlank(this.Images, 1);
            this.Images.TransparentColor = System.Drawing.Color.Transparent;
            this.Images.Images.SetKeyName(0, "instru.bmp");
            // 
            // ExInstLayout
            // 
            resources.ApplyResources(this.ExInstLayout, "ExInstLayout");
            this.ExInstLayout.Name = "ExInstLayout";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.helpToolStripMenuItem,
            this.sdvancedSettingsToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.reloadToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.OnSave);
            // 
            // reloadToolStripMenuItem
            // 
            this.reloadToolStripMenuItem.Name = "reloadToolStripMenuItem";
            resources.ApplyResources(this.reloadToolStripMenuItem, "reloadToolStripMenuItem");
            this.reloadToolStripMenuItem.Click += new System.EventHandler(this.tbReload_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.OnExit);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpContentsToolStripMenuItem,
            this.aboutChromStarConfigurationToolToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // helpContentsToolStripMenuItem
            // 
            this.helpContentsToolStripMenuItem.Name = "helpContentsToolStripMenuItem";
            resources.ApplyResources(this.helpContentsToolStripMenuItem, "helpContentsToolStripMenuItem");
            // 
            // aboutChromStarConfigurationToolToolStripMenuItem
            // 
            this.aboutChromStarConfigurationToolToolStripMenuItem.Name = "aboutChromStarConfigurationToolToolStripMenuItem";
            resources.ApplyResources(this.aboutChromStarConfigurationToolToolStripMenuItem, "aboutChromStarConfigurationToolToolStripMenuItem");
            this.aboutChromStarConfigurationToolToolStripMenuItem.Click += new System.EventHandler(this.aboutChromStarConfigurationToolToolStripMenuItem_Click);
            // 
            // sdvancedSettingsToolStripMenuItem
            // 
            this.sdvancedSettingsToolStripMenuItem.Name = "sdvancedSettingsToolStripMenuItem";
            resources.ApplyResources(this.sdvancedSettingsToolStripMenuItem, "sdvancedSettingsToolStripMenuItem");
            this.sdvancedSettingsToolStripMenuItem.Click += new System.EventHandler(this.sdvancedSettingsToolStripMenuItem_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbSave,
            this.tbReload,
            this.toolStripSeparator1,
            this.tbHelp,
            this.tbExit,
            this.toolStripSeparator2,
            this.tbWizzard,
            this.toolStripSeparator3,
            this.tsChangePic,
            this.toolStripSeparator4,
            this.tslInstName});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // tbSave
            // 
            this.tbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbSave, "tbSave");
            this.tbSave.Name = "tbSave";
            this.tbSave.Click += new System.EventHandler(this.OnSave);
            // 
            // tbReload
            // 
            this.tbReload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbReload, "tbReload");
            this.tbReload.Name = "tbReload";
            this.tbReload.Click += new System.EventHandler(this.tbReload_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tbHelp
            // 
            this.tbHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbHelp, "tbHelp");
            this.tbHelp.Name = "tbHelp";
            // 
            // tbExit
            // 
            this.tbExit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tbExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbExit, "tbExit");
            this.tbExit.Name = "tbExit";
            this.tbExit.Click += new System.EventHandler(this.OnExit);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tbWizzard
            // 
            this.tbWizzard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbWizzard, "tbWizzard");
            this.tbWizzard.Name = "tbWizzard";
            this.tbWizzard.Click += new System.EventHandler(this.tbWizzard_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsChangePic
            // 
            this.tsChangePic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsChangePic, "tsChangePic");
            this.tsChangePic.Name = "tsChangePic";
            this.tsChangePic.Click += new System.EventHandler(this.tsChangePic_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tslInstName
            // 
            resources.ApplyResources(this.tslInstName, "tslInstName");
            this.tslInstName.ForeColor = System.Drawing.Color.Navy;
            this.tslInstName.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.tslInstName.Name = "tslInstName";
            this.tslInstName.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            // 
            // pADC
            // 
            this.pADC.Controls.Add(this.label48);
            this.pADC.Controls.Add(this.bRemove);
            this.pADC.Controls.Add(this.label47);
            this.pADC.Controls.Add(this.bAdd);
            this.pADC.Controls.Add(this.gbNet);
            this.pADC.Controls.Add(this.GroupBox3);
            this.pADC.Controls.Add(this.GroupBox4);
            resources.ApplyResources(this.pADC, "pADC");
            this.pADC.Name = "pADC";
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            this.label48.Click += new System.EventHandler(this.label48_Click);
            // 
            // bRemove
            // 
            resources.ApplyResources(this.bRemove, "bRemove");
            this.bRemove.Image = global::nChromConfig.Properties.Resources.Minus;
            this.bRemove.Name = "bRemove";
            this.bRemove.UseVisualStyleBackColor = true;
            this.bRemove.Click += new System.EventHandler(this.bRemove_Click);
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // bAdd
            // 
            resources.ApplyResources(this.bAdd, "bAdd");
            this.bAdd.Image = global::nChromConfig.Properties.Resources.Plus;
            this.bAdd.Name = "bAdd";
            this.bAdd.UseVisualStyleBackColor = true;
            this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // gbNet
            // 
            this.gbNet.Controls.Add(this.tUrl);
            this.gbNet.Controls.Add(this.cbEther);
            resources.ApplyResources(this.gbNet, "gbNet");
            this.gbNet.Name = "gbNet";
            this.gbNet.TabStop = false;
            // 
            // tUrl
            // 
            resources.ApplyResources(this.tUrl, "tUrl");
            this.tUrl.Name = "tUrl";
            this.tUrl.TextChanged += new System.EventHandler(this.tUrl_TextChanged);
            // 
            // cbEther
            // 
            resources.ApplyResources(this.cbEther, "cbEther");
            this.cbEther.Name = "cbEther";
            this.cbEther.UseVisualStyleBackColor = true;
            // 
            // GroupBox3
            // 
            this.GroupBox3.Controls.Add(this.chRemStop);
            this.GroupBox3.Controls.Add(this.tFactor);
            this.GroupBox3.Controls.Add(this.tOffset);
            this.GroupBox3.Controls.Add(this.tDimension);
            this.GroupBox3.Controls.Add(this.tChannelName);
            this.GroupBox3.Controls.Add(this.nudChannel);
            this.GroupBox3.Controls.Add(this.Label14);
            this.GroupBox3.Controls.Add(this.Label13);
            this.GroupBox3.Controls.Add(this.Label12);
            this.GroupBox3.Controls.Add(this.Label11);
            this.GroupBox3.Controls.Add(this.Label1);
            resources.ApplyResources(this.GroupBox3, "GroupBox3");
            this.GroupBox3.Name = "GroupBox3";
            this.GroupBox3.TabStop = false;
            // 
            // chRemStop
            // 
            resources.ApplyResources(this.chRemStop, "chRemStop");
            this.chRemStop.Name = "chRemStop";
            this.chRemStop.UseVisualStyleBackColor = true;
            // 
            // tFactor
            // 
            resources.ApplyResources(this.tFactor, "tFactor");
            this.tFactor.Name = "tFactor";
            this.tFactor.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // tOffset
            // 
            resources.ApplyResources(this.tOffset, "tOffset");
            this.tOffset.Name = "tOffset";
            this.tOffset.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // tDimension
            // 
            resources.ApplyResources(this.tDimension, "tDimension");
            this.tDimension.Name = "tDimension";
            this.tDimension.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // tChannelName
            // 
            resources.ApplyResources(this.tChannelName, "tChannelName");
            this.tChannelName.Name = "tChannelName";
            this.tChannelName.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // nudChannel
            // 
            resources.ApplyResources(this.nudChannel, "nudChannel");
            this.nudChannel.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.nudChannel.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudChannel.Name = "nudChannel";
            this.nudChannel.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudChannel.ValueChanged += new System.EventHandler(this.OnTextChange);
            // 
            // Label14
            // 
            resources.ApplyResources(this.Label14, "Label14");
            this.Label14.Name = "Label14";
            // 
            // Label13
            // 
            resources.ApplyResources(this.Label13, "Label13");
            this.Label13.Name = "Label13";
            // 
            // Label12
            // 
            resources.ApplyResources(this.Label12, "Label12");
            this.Label12.Name = "Label12";
            // 
            // Label11
            // 
            resources.ApplyResources(this.Label11, "Label11");
            this.Label11.Name = "Label11";
            // 
            // Label1
            // 
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.Name = "Label1";
            // 
            // GroupBox4
            // 
            this.GroupBox4.Controls.Add(this.label37);
            this.GroupBox4.Controls.Add(this.tMax);
            this.GroupBox4.Controls.Add(this.label38);
            this.GroupBox4.Controls.Add(this.tMin);
            this.GroupBox4.Controls.Add(this.label39);
            this.GroupBox4.Controls.Add(this.Label18);
            this.GroupBox4.Controls.Add(this.cboFilter);
            this.GroupBox4.Controls.Add(this.Label17);
            this.GroupBox4.Controls.Add(this.Label16);
            this.GroupBox4.Controls.Add(this.tNoise);
            this.GroupBox4.Controls.Add(this.tThresh);
            this.GroupBox4.Controls.Add(this.tSkim);
            this.GroupBox4.Controls.Add(this.Label15);
            this.GroupBox4.Controls.Add(this.tSliWi);
            this.GroupBox4.Controls.Add(this.Label10);
            this.GroupBox4.Controls.Add(this.Label9);
            this.GroupBox4.Controls.Add(this.Label8);
            this.GroupBox4.Controls.Add(this.Label7);
            this.GroupBox4.Controls.Add(this.Label6);
            resources.ApplyResources(this.GroupBox4, "GroupBox4");
            this.GroupBox4.Name = "GroupBox4";
            this.GroupBox4.TabStop = false;
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // tMax
            // 
            resources.ApplyResources(this.tMax, "tMax");
            this.tMax.Name = "tMax";
            this.tMax.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // tMin
            // 
            resources.ApplyResources(this.tMin, "tMin");
            this.tMin.Name = "tMin";
            this.tMin.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // Label18
            // 
            resources.ApplyResources(this.Label18, "Label18");
            this.Label18.Name = "Label18";
            // 
            // cboFilter
            // 
            this.cboFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFilter.FormattingEnabled = true;
            this.cboFilter.Items.AddRange(new object[] {
            resources.GetString("cboFilter.Items"),
            resources.GetString("cboFilter.Items1"),
            resources.GetString("cboFilter.Items2"),
            resources.GetString("cboFilter.Items3"),
            resources.GetString("cboFilter.Items4"),
            resources.GetString("cboFilter.Items5")});
            resources.ApplyResources(this.cboFilter, "cboFilter");
            this.cboFilter.Name = "cboFilter";
            this.cboFilter.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // Label17
            // 
            resources.ApplyResources(this.Label17, "Label17");
            this.Label17.Name = "Label17";
            // 
            // Label16
            // 
            resources.ApplyResources(this.Label16, "Label16");
            this.Label16.Name = "Label16";
            // 
            // tNoise
            // 
            resources.ApplyResources(this.tNoise, "tNoise");
            this.tNoise.Name = "tNoise";
            this.tNoise.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // tThresh
            // 
            resources.ApplyResources(this.tThresh, "tThresh");
            this.tThresh.Name = "tThresh";
            this.tThresh.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // tSkim
            // 
            resources.ApplyResources(this.tSkim, "tSkim");
            this.tSkim.Name = "tSkim";
            this.tSkim.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // Label15
            // 
            resources.ApplyResources(this.Label15, "Label15");
            this.Label15.Name = "Label15";
            // 
            // tSliWi
            // 
            resources.ApplyResources(this.tSliWi, "tSliWi");
            this.tSliWi.Name = "tSliWi";
            // 
            // Label10
            // 
            resources.ApplyResources(this.Label10, "Label10");
            this.Label10.Name = "Label10";
            // 
            // Label9
            // 
            resources.ApplyResources(this.Label9, "Label9");
            this.Label9.Name = "Label9";
            // 
            // Label8
            // 
            resources.ApplyResources(this.Label8, "Label8");
            this.Label8.Name = "Label8";
            // 
            // Label7
            // 
            resources.ApplyResources(this.Label7, "Label7");
            this.Label7.Name = "Label7";
            // 
            // Label6
            // 
            resources.ApplyResources(this.Label6, "Label6");
            this.Label6.Name = "Label6";
            // 
            // toolTipC
            // 
            this.toolTipC.IsBalloon = true;
            // 
            // textBox6
            // 
            resources.ApplyResources(this.textBox6, "textBox6");
            this.textBox6.Name = "textBox6";
            // 
            // label66
            // 
            resources.ApplyResources(this.label66, "label66");
            this.label66.Name = "label66";
            // 
            // textBox7
            // 
            resources.ApplyResources(this.textBox7, "textBox7");
            this.textBox7.Name = "textBox7";
            // 
            // label67
            // 
            resources.ApplyResources(this.label67, "label67");
            this.label67.Name = "label67";
            // 
            // textBox10
            // 
            resources.ApplyResources(this.textBox10, "textBox10");
            this.textBox10.Name = "textBox10";
            // 
            // label68
            // 
            resources.ApplyResources(this.label68, "label68");
            this.label68.Name = "label68";
            // 
            // textBox12
            // 
            resources.ApplyResources(this.textBox12, "textBox12");
            this.textBox12.Name = "textBox12";
            // 
            // label69
            // 
            resources.ApplyResources(this.label69, "label69");
            this.label69.Name = "label69";
            // 
            // pDad
            // 
            this.pDad.Controls.Add(this.label81);
            this.pDad.Controls.Add(this.label80);
            this.pDad.Controls.Add(this.bRemDAD);
            this.pDad.Controls.Add(this.label79);
            this.pDad.Controls.Add(this.label78);
            this.pDad.Controls.Add(this.label75);
            this.pDad.Controls.Add(this.label76);
            this.pDad.Controls.Add(this.bDRemove);
            this.pDad.Controls.Add(this.label77);
            this.pDad.Controls.Add(this.bDAdd);
            this.pDad.Controls.Add(this.GroupBox6);
            this.pDad.Controls.Add(this.GroupBox5);
            resources.ApplyResources(this.pDad, "pDad");
            this.pDad.Name = "pDad";
            // 
            // label81
            // 
            resources.ApplyResources(this.label81, "label81");
            this.label81.Name = "label81";
            // 
            // label80
            // 
            resources.ApplyResources(this.label80, "label80");
            this.label80.Name = "label80";
            // 
            // bRemDAD
            // 
            resources.ApplyResources(this.bRemDAD, "bRemDAD");
            this.bRemDAD.Image = global::nChromConfig.Properties.Resources.Minus;
            this.bRemDAD.Name = "bRemDAD";
            this.bRemDAD.UseVisualStyleBackColor = true;
            this.bRemDAD.Click += new System.EventHandler(this.bRemDAD_Click);
            // 
            // label79
            // 
            resources.ApplyResources(this.label79, "label79");
            this.label79.Name = "label79";
            // 
            // label78
            // 
            resources.ApplyResources(this.label78, "label78");
            this.label78.Name = "label78";
            // 
            // label75
            // 
            resources.ApplyResources(this.label75, "label75");
            this.label75.Name = "label75";
            // 
            // label76
            // 
            resources.ApplyResources(this.label76, "label76");
            this.label76.Name = "label76";
            // 
            // bDRemove
            // 
            resources.ApplyResources(this.bDRemove, "bDRemove");
            this.bDRemove.Image = global::nChromConfig.Properties.Resources.Minus;
            this.bDRemove.Name = "bDRemove";
            this.bDRemove.UseVisualStyleBackColor = true;
            this.bDRemove.Click += new System.EventHandler(this.bRemove_Click);
            // 
            // label77
            // 
            resources.ApplyResources(this.label77, "label77");
            this.label77.Name = "label77";
            // 
            // bDAdd
            // 
            resources.ApplyResources(this.bDAdd, "bDAdd");
            this.bDAdd.Image = global::nChromConfig.Properties.Resources.Plus;
            this.bDAdd.Name = "bDAdd";
            this.bDAdd.UseVisualStyleBackColor = true;
            this.bDAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // GroupBox6
            // 
            this.GroupBox6.Controls.Add(this.label40);
            this.GroupBox6.Controls.Add(this.tDadWaveMax);
            this.GroupBox6.Controls.Add(this.label41);
            this.GroupBox6.Controls.Add(this.tDadWaveMin);
            this.GroupBox6.Controls.Add(this.label42);
            this.GroupBox6.Controls.Add(this.label20);
            this.GroupBox6.Controls.Add(this.tDadMax);
            this.GroupBox6.Controls.Add(this.Label50);
            this.GroupBox6.Controls.Add(this.tDadMin);
            this.GroupBox6.Controls.Add(this.Label51);
            this.GroupBox6.Controls.Add(this.Label27);
            this.GroupBox6.Controls.Add(this.cboDadGolay);
            this.GroupBox6.Controls.Add(this.Label28);
            this.GroupBox6.Controls.Add(this.Label29);
            this.GroupBox6.Controls.Add(this.tDadNoise);
            this.GroupBox6.Controls.Add(this.tDadThresh);
            this.GroupBox6.Controls.Add(this.tDadSkim);
            this.GroupBox6.Controls.Add(this.Label30);
            this.GroupBox6.Controls.Add(this.tDadSli);
            this.GroupBox6.Controls.Add(this.Label31);
            this.GroupBox6.Controls.Add(this.Label32);
            this.GroupBox6.Controls.Add(this.Label33);
            this.GroupBox6.Controls.Add(this.Label34);
            this.GroupBox6.Controls.Add(this.Label35);
            resources.ApplyResources(this.GroupBox6, "GroupBox6");
            this.GroupBox6.Name = "GroupBox6";
            this.GroupBox6.TabStop = false;
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // tDadWaveMax
            // 
            resources.ApplyResources(this.tDadWaveMax, "tDadWaveMax");
            this.tDadWaveMax.Name = "tDadWaveMax";
            this.tDadWaveMax.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // tDadWaveMin
            // 
            resources.ApplyResources(this.tDadWaveMin, "tDadWaveMin");
            this.tDadWaveMin.Name = "tDadWaveMin";
            this.tDadWaveMin.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // tDadMax
            // 
            resources.ApplyResources(this.tDadMax, "tDadMax");
            this.tDadMax.Name = "tDadMax";
            this.tDadMax.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // Label50
            // 
            resources.ApplyResources(this.Label50, "Label50");
            this.Label50.Name = "Label50";
            // 
            // tDadMin
            // 
            resources.ApplyResources(this.tDadMin, "tDadMin");
            this.tDadMin.Name = "tDadMin";
            this.tDadMin.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // Label51
            // 
            resources.ApplyResources(this.Label51, "Label51");
            this.Label51.Name = "Label51";
            // 
            // Label27
            // 
            resources.ApplyResources(this.Label27, "Label27");
            this.Label27.Name = "Label27";
            // 
            // cboDadGolay
            // 
            this.cboDadGolay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDadGolay.FormattingEnabled = true;
            this.cboDadGolay.Items.AddRange(new object[] {
            resources.GetString("cboDadGolay.Items"),
            resources.GetString("cboDadGolay.Items1"),
            resources.GetString("cboDadGolay.Items2"),
            resources.GetString("cboDadGolay.Items3"),
            resources.GetString("cboDadGolay.Items4"),
            resources.GetString("cboDadGolay.Items5")});
            resources.ApplyResources(this.cboDadGolay, "cboDadGolay");
            this.cboDadGolay.Name = "cboDadGolay";
            this.cboDadGolay.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // Label28
            // 
            resources.ApplyResources(this.Label28, "Label28");
            this.Label28.Name = "Label28";
            // 
            // Label29
            // 
            resources.ApplyResources(this.Label29, "Label29");
            this.Label29.Name = "Label29";
            // 
            // tDadNoise
            // 
            resources.ApplyResources(this.tDadNoise, "tDadNoise");
            this.tDadNoise.Name = "tDadNoise";
            this.tDadNoise.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // tDadThresh
            // 
            resources.ApplyResources(this.tDadThresh, "tDadThresh");
            this.tDadThresh.Name = "tDadThresh";
            this.tDadThresh.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // tDadSkim
            // 
            resources.ApplyResources(this.tDadSkim, "tDadSkim");
            this.tDadSkim.Name = "tDadSkim";
            this.tDadSkim.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // Label30
            // 
            resources.ApplyResources(this.Label30, "Label30");
            this.Label30.Name = "Label30";
            // 
            // tDadSli
            // 
            resources.ApplyResources(this.tDadSli, "tDadSli");
            this.tDadSli.Name = "tDadSli";
            this.tDadSli.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // Label31
            // 
            resources.ApplyResources(this.Label31, "Label31");
            this.Label31.Name = "Label31";
            // 
            // Label32
            // 
            resources.ApplyResources(this.Label32, "Label32");
            this.Label32.Name = "Label32";
            // 
            // Label33
            // 
            resources.ApplyResources(this.Label33, "Label33");
            this.Label33.Name = "Label33";
            // 
            // Label34
            // 
            resources.ApplyResources(this.Label34, "Label34");
            this.Label34.Name = "Label34";
            // 
            // Label35
            // 
            resources.ApplyResources(this.Label35, "Label35");
            this.Label35.Name = "Label35";
            // 
            // GroupBox5
            // 
            this.GroupBox5.Controls.Add(this.label36);
            this.GroupBox5.Controls.Add(this.tInteg);
            this.GroupBox5.Controls.Add(this.Label22);
            this.GroupBox5.Controls.Add(this.tp4);
            this.GroupBox5.Controls.Add(this.Label26);
            this.GroupBox5.Controls.Add(this.Label25);
            this.GroupBox5.Controls.Add(this.tp3);
            this.GroupBox5.Controls.Add(this.tp2);
            this.GroupBox5.Controls.Add(this.Label23);
            this.GroupBox5.Controls.Add(this.Label24);
            this.GroupBox5.Controls.Add(this.cboShutter);
            this.GroupBox5.Controls.Add(this.Label21);
            this.GroupBox5.Controls.Add(this.lResol);
            this.GroupBox5.Controls.Add(this.lDiodes);
            this.GroupBox5.Controls.Add(this.tp1);
            this.GroupBox5.Controls.Add(this.tp0);
            this.GroupBox5.Controls.Add(this.Label2);
            this.GroupBox5.Controls.Add(this.Label3);
            this.GroupBox5.Controls.Add(this.Label4);
            this.GroupBox5.Controls.Add(this.Label5);
            this.GroupBox5.Controls.Add(this.Label19);
            resources.ApplyResources(this.GroupBox5, "GroupBox5");
            this.GroupBox5.Name = "GroupBox5";
            this.GroupBox5.TabStop = false;
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // tInteg
            // 
            resources.ApplyResources(this.tInteg, "tInteg");
            this.tInteg.Name = "tInteg";
            this.tInteg.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // Label22
            // 
            resources.ApplyResources(this.Label22, "Label22");
            this.Label22.Name = "Label22";
            // 
            // tp4
            // 
            resources.ApplyResources(this.tp4, "tp4");
            this.tp4.Name = "tp4";
            this.tp4.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // Label26
            // 
            resources.ApplyResources(this.Label26, "Label26");
            this.Label26.Name = "Label26";
            // 
            // Label25
            // 
            resources.ApplyResources(this.Label25, "Label25");
            this.Label25.Name = "Label25";
            // 
            // tp3
            // 
            resources.ApplyResources(this.tp3, "tp3");
            this.tp3.Name = "tp3";
            this.tp3.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // tp2
            // 
            resources.ApplyResources(this.tp2, "tp2");
            this.tp2.Name = "tp2";
            this.tp2.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // Label23
            // 
            resources.ApplyResources(this.Label23, "Label23");
            this.Label23.Name = "Label23";
            // 
            // Label24
            // 
            resources.ApplyResources(this.Label24, "Label24");
            this.Label24.Name = "Label24";
            // 
            // cboShutter
            // 
            this.cboShutter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboShutter, "cboShutter");
            this.cboShutter.FormattingEnabled = true;
            this.cboShutter.Items.AddRange(new object[] {
            resources.GetString("cboShutter.Items"),
            resources.GetString("cboShutter.Items1")});
            this.cboShutter.Name = "cboShutter";
            this.cboShutter.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // Label21
            // 
            resources.ApplyResources(this.Label21, "Label21");
            this.Label21.Name = "Label21";
            // 
            // lResol
            // 
            resources.ApplyResources(this.lResol, "lResol");
            this.lResol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lResol.Name = "lResol";
            // 
            // lDiodes
            // 
            resources.ApplyResources(this.lDiodes, "lDiodes");
            this.lDiodes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lDiodes.Name = "lDiodes";
            // 
            // tp1
            // 
            resources.ApplyResources(this.tp1, "tp1");
            this.tp1.Name = "tp1";
            this.tp1.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // tp0
            // 
            resources.ApplyResources(this.tp0, "tp0");
            this.tp0.Name = "tp0";
            this.tp0.TextChanged += new System.EventHandler(this.OnTextChange);
            // 
            // Label2
            // 
            resources.ApplyResources(this.Label2, "Label2");
            this.Label2.Name = "Label2";
            // 
            // Label3
            // 
            resources.ApplyResources(this.Label3, "Label3");
            this.Label3.Name = "Label3";
            // 
            // Label4
            // 
            resources.ApplyResources(this.Label4, "Label4");
            this.Label4.Name = "Label4";
            // 
            // Label5
            // 
            resources.ApplyResources(this.Label5, "Label5");
            this.Label5.Name = "Label5";
            // 
            // Label19
            // 
            resources.ApplyResources(this.Label19, "Label19");
            this.Label19.Name = "Label19";
            // 
            // pCreate
            // 
            this.pCreate.Controls.Add(this.lCrea);
            this.pCreate.Controls.Add(this.pInsCreate);
            this.pCreate.Controls.Add(this.label45);
            this.pCreate.Controls.Add(this.label44);
            this.pCreate.Controls.Add(this.bLoadPicture);
            this.pCreate.Controls.Add(this.lPicture);
            this.pCreate.Controls.Add(this.tNew);
            this.pCreate.Controls.Add(this.label43);
            resources.ApplyResources(this.pCreate, "pCreate");
            this.pCreate.Name = "pCreate";
            // 
            // lCrea
            // 
            resources.ApplyResources(this.lCrea, "lCrea");
            this.lCrea.BackColor = System.Drawing.Color.Transparent;
            this.lCrea.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lCrea.Name = "lCrea";
            this.lCrea.Click += new System.EventHandler(this.lCrea_Click);
            // 
            // pInsCreate
            // 
            this.pInsCreate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.pInsCreate, "pInsCreate");
            this.pInsCreate.Name = "pInsCreate";
            this.pInsCreate.TabStop = false;
            this.pInsCreate.Click += new System.EventHandler(this.lCrea_Click);
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // bLoadPicture
            // 
            resources.ApplyResources(this.bLoadPicture, "bLoadPicture");
            this.bLoadPicture.BackColor = System.Drawing.SystemColors.Control;
            this.bLoadPicture.ForeColor = System.Drawing.Color.Silver;
            this.bLoadPicture.Name = "bLoadPicture";
            this.bLoadPicture.UseVisualStyleBackColor = false;
            this.bLoadPicture.Click += new System.EventHandler(this.bLoadPicture_Click);
            // 
            // lPicture
            // 
            this.lPicture.BackColor = System.Drawing.SystemColors.Window;
            this.lPicture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lPicture.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            resources.ApplyResources(this.lPicture, "lPicture");
            this.lPicture.Name = "lPicture";
            // 
            // tNew
            // 
            resources.ApplyResources(this.tNew, "tNew");
            this.tNew.Name = "tNew";
            this.tNew.TextChanged += new System.EventHandler(this.tNew_TextChanged);
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // pNoInstrument
            // 
            resources.ApplyResources(this.pNoInstrument, "pNoInstrument");
            this.pNoInstrument.Name = "pNoInstrument";
            this.pNoInstrument.TabStop = false;
            // 
            // toolTipT
            // 
            this.toolTipT.AutoPopDelay = 5000;
            this.toolTipT.InitialDelay = 100;
            this.toolTipT.ReshowDelay = 100;
            // 
            // ChromConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pADC);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.Propertytab);
            this.Controls.Add(this.pCreate);
            this.Controls.Add(this.pNoInstrument);
            this.Controls.Add(this.pDad);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ChromConfig";
            this.TransparencyKey = System.Drawing.Color.DarkGray;
            this.Deactivate += new System.EventHandler(this.OnLostFocus);
            this.Leave += new System.EventHandler(this.OnLostFocus);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.onExit);
            this.ModeTab2.ResumeLayout(false);
            this.ModeTab2.PerformLayout();
            this.tInstrumentTypes.ResumeLayout(false);
            this.tPump.ResumeLayout(false);
            this.gOpt.ResumeLayout(false);
            this.gOpt.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.gAdressing.ResumeLayout(false);
            this.gAdressing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAdr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).EndInit();
            this.tAutosampler.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.tDetector.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.tAux1.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.tAux2.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.ModeTab1.ResumeLayout(false);
            this.ModeTab1.PerformLayout();
            this.Propertytab.ResumeLayout(false);
            this.GroupBox2.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.pADC.ResumeLayout(false);
            this.pADC.PerformLayout();
            this.gbNet.ResumeLayout(false);
            this.gbNet.PerformLayout();
            this.GroupBox3.ResumeLayout(false);
            this.GroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudChannel)).EndInit();
            this.GroupBox4.ResumeLayout(false);
            this.GroupBox4.PerformLayout();
            this.pDad.ResumeLayout(false);
            this.pDad.PerformLayout();
            this.GroupBox6.ResumeLayout(false);
            this.GroupBox6.PerformLayout();
            this.GroupBox5.ResumeLayout(false);
            this.GroupBox5.PerformLayout();
            this.pCreate.ResumeLayout(false);
            this.pCreate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pInsCreate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pNoInstrument)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Builds the instrument picker: one 94x94 button per configuration file in System, tagged
        /// with a BUTTONPROP and showing the file's [View] Image picture or the default image. All
        /// buttons share ButtonClick and BMouseHover. It is called from the constructor and again
        /// after a file is created or its picture changes, once the callers have removed the old
        /// buttons.
        /// </summary>
        public void InitMyComponent()
        {
            BUTTONPROP BP;
            int buttonID = 0;
            // Throws if the System folder is missing. The order of this array fixes every button's
            // ButtonIndex, so it must not be re-sorted separately from the buttons.
            configuration_files = Directory.GetFiles(Application.StartupPath + "\\System\\", "*.chromconfig");

            StringBuilder sbPicture = new StringBuilder("", 256);
            int length;
            string s, str = "";
            Button B;
            Bitmap Z;

            foreach (string InstConf in configuration_files)
            {
                s = InstConf;
                BP = new BUTTONPROP();
                // Reads [View] Image into the reused buffer. A length of 0 means no picture, which
                // selects the default image.
                length = GetPrivateProfileStringA("View", "Image", "", sbPicture, 256, s);
                buttonID++;
                B = new Button();
                B.Size = new Size(94, 94);
                BP.ButtonIndex = buttonID;
                // buttonID was already incremented, so buttonID - 1 is the position of InstConf
                // itself, and ButtonIndex stays 1-based.
                BP.ButtonName = Path.GetFileNameWithoutExtension(configuration_files[buttonID - 1]);
                B.Tag = BP;

                // Initialize a new Image object.
                if (length == 0)
                    Z = Resources.DefaultInstrumentImage;
                else
                {
                    try
                    {
                        str = Application.StartupPath + "\\System\\" + sbPicture.ToString();
                        // Copies the bitmap so the using block can dispose the original; a Bitmap
                        // loaded from a file keeps that file open for as long as it lives.
                        using (Bitmap Src = new Bitmap(str))
                            Z = new Bitmap(Src);
                    }
                    catch
                    {
                        // A named but unreadable picture only raises a message. The button still
                        // appears, with the default image.
                        MessageBox.Show("Invalide Instrument Configutarion, Picture Lost!", "Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        Z = Resources.DefaultInstrumentImage;
                    }
                }
                // The picture is fitted into 84x84, ten pixels smaller than the 94x94 button in
                // each direction, so the button border stays visible.
                B.Image = GetScaledInstrumentImage(Z, new Size(B.Width - 10, B.Height - 10));
                B.Click += new System.EventHandler(this.ButtonClick);
                B.MouseHover += new System.EventHandler(this.BMouseHover);
                // The button Name carries the image value read for this file, not the instrument
                // name. CreateInstrument finds the new instrument's button by comparing this Name
                // with szPicture.
                B.Name = sbPicture.ToString();
                B.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                ExInstLayout.Controls.Add(B);
                tVisu.Text = "";
            }
            // Recreated on every rebuild. Tab pages already in ChannelTab stay there; only this
            // lookup array is new.
            ChannelTabx = new TabPage[5];
        }

        /// <summary>
        /// Removes one key by rewriting the whole file. If the key is absent, the file is left
        /// untouched and false is returned. Otherwise every line is copied to a temporary file
        /// except those inside section AppName that contain KeyName; the original is then deleted
        /// and the temporary file moved into its place.
        /// </summary>
        public bool DeletePrivateProfileStringA(string AppName, string KeyName, string FileName)
        {
            StringBuilder TmpE = new StringBuilder("", 256);

            // The sentinel default comes back only when the key is missing. A key present with an
            // empty value still counts as present and is removed.
            GetPrivateProfileStringA(AppName, KeyName, "xyzDeleteidenTification", TmpE, 256, FileName);
            if (TmpE.ToString() == "xyzDeleteidenTification")
                return false;

            string TmpFile = Path.GetDirectoryName(FileName) + "~" + Path.GetFileName(FileName);
            // Encoding.Default on both sides keeps the file in the system ANSI code page that the
            // A-variant profile calls read and write.
            StreamReader Tmp = new StreamReader(FileName, Encoding.Default);
            StreamWriter Tmf = new StreamWriter(TmpFile, false, Encoding.Default);

            string s, t = new string(' ', 1);
            while ((s = Tmp.ReadLine()) != null)
            {
                // Section tracking: a line containing "[" becomes the current section name with
                // its first and last characters dropped, so "[Pump]" yields "Pump". Lines before
                // any header are compared against a single space and are always kept.
                if (s.Contains("["))
                    t = new string(s.ToCharArray(), 1, s.Length - 2);
                // A line is dropped only when the section matches and the line contains KeyName
                // anywhere. For ("Pump", "Port"), the line "Port=3" is removed under [Pump] but
                // kept under [Sampler].
                if ((t.ToString() != AppName) || (s.Contains(KeyName) == false))
                    Tmf.WriteLine(s.ToString());
            }
            Tmp.Close();
            Tmf.Close();
            // The original is deleted before the move, because FileInfo.MoveTo fails when its
            // destination exists.
            File.Delete(FileName);
            FileInfo FInfo = new FileInfo(TmpFile);
            FInfo.MoveTo(FileName);
            return true;
        }

        /// <summary>
        /// Exposes the unsaved-changes flag bSaveFlag outside the class.
        /// </summary>
        public bool SaveFlag
        {
            get { return bSaveFlag; }
            set { bSaveFlag = value; }
        }

        /// <summary>
        /// Creates System\&lt;name&gt;.chromconfig with default View and ADC settings, plus a DAD
        /// section when System\DAD.ini describes one. It then rebuilds the picker and opens the new
        /// instrument. WritePrivateProfileStringA creates the file on its first write; an existing
        /// file of that name has these keys overwritten and keeps its other keys.
        /// </summary>
        public void CreateInstrument(string ConfinputName, string PicName)
        {
            ConfigData = new ConfigFileReader();
            
            string szDiodes = "";
            string OutPutString = System.Windows.Forms.Application.StartupPath + "\\System\\" + ConfinputName + ".chromconfig";
            

            // write global section

            WritePrivateProfileStringA("View", "Image", PicName, OutPutString);

            // write channel section
            WritePrivateProfileStringA("ADC", "Channel1", "1", OutPutString);
            WritePrivateProfileStringA("ADC", "Name1", "Channel 1", OutPutString);
            WritePrivateProfileStringA("ADC", "Dimension1", "mV", OutPutString);
            WritePrivateProfileStringA("ADC", "Offset1", "0.000", OutPutString);
            WritePrivateProfileStringA("ADC", "Factor1", "1.000", OutPutString);
            // Default peak settings. LoadParameters uses the same values as fallbacks when these
            // keys are missing.
            WritePrivateProfileStringA("ADC", "Slicewidth", "500", OutPutString);
            WritePrivateProfileStringA("ADC", "Slopesens", "100", OutPutString);
            WritePrivateProfileStringA("ADC", "Maxbase", "500", OutPutString);
            WritePrivateProfileStringA("ADC", "Skimratio", "3", OutPutString);
            WritePrivateProfileStringA("ADC", "Filter", "5", OutPutString);
            WritePrivateProfileStringA("ADC", "Max", "100", OutPutString);
            WritePrivateProfileStringA("ADC", "Min", "-10", OutPutString);
            WritePrivateProfileStringA("ADC", "RemoteStop", "0", OutPutString);

            StringBuilder TmpString = new StringBuilder("", 256);

            // Board serials are recorded only when checkserial returns nonzero. Channel 1 feeds
            // Board1 and channel 3 feeds Board2, the same pairing LoadParameters checks.
            getserial(sbADC1, 1);
            if (checkserial(sbADC1.ToString()) != 0)
                WritePrivateProfileStringA("ADC", "Board1", sbADC1.ToString(), OutPutString);
            getserial(sbADC2, 3);
            if (checkserial(sbADC2.ToString()) != 0)
                WritePrivateProfileStringA("ADC", "Board2", sbADC2.ToString(), OutPutString);


            // write DAD section
            int length = GetPrivateProfileStringA("DAD", "Diodes", "", TmpString, 256, System.Windows.Forms.Application.StartupPath + "\\System\\DAD.ini");
            // The DAD section is created only when DAD.ini has a Diodes entry. Its Diodes,
            // Resolution and p0–p4 values are copied over; the processing settings get fixed
            // defaults.
            if (length > 0)
            {
                // Maps the diode count to the WaveMax text: 256 gives "400", 512 gives "640", 1024
                // gives "1020", any other number gives "720". The value must be numeric, or
                // Convert.ToInt32 throws out of CreateInstrument.
                switch (Convert.ToInt32(TmpString.ToString()))
                {
                    case 256:
                        szDiodes = "400";
                        break;
                    case 512:
                        szDiodes = "640";
                        break;
                    case 1024:
                        szDiodes = "1020";
                        break;
                    default:
                        szDiodes = "720";
                        break;
                }
                WritePrivateProfileStringA("DAD", "Diodes", TmpString.ToString(), OutPutString);
                
                GetPrivateProfileStringA("DAD", "Resolution", "", TmpString, 256, System.Windows.Forms.Application.StartupPath + "\\System\\DAD.ini");
                // The 256-diode choice "400" holds only with Resolution "0.8". With 256 diodes and
                // any other Resolution text, WaveMax becomes "720".
                if ((TmpString.ToString() != "0.8") && (szDiodes == "400"))
                  szDiodes = "720";
                WritePrivateProfileStringA("DAD", "Resolution", TmpString.ToString(), OutPutString);
                WritePrivateProfileStringA("DAD", "Slicewidth", "500", OutPutString);
                WritePrivateProfileStringA("DAD", "Slopesens", "100", OutPutString);
                WritePrivateProfileStringA("DAD", "Maxbase", "500", OutPutString);
                WritePrivateProfileStringA("DAD", "Skimratio", "3", OutPutString);
                WritePrivateProfileStringA("DAD", "Filter", "5", OutPutString);
                WritePrivateProfileStringA("DAD", "Max", "200", OutPutString);
                WritePrivateProfileStringA("DAD", "Min", "-10", OutPutString);
                WritePrivateProfileStringA("DAD", "WaveMax", szDiodes, OutPutString);
                WritePrivateProfileStringA("DAD", "WaveMin", "190", OutPutString);
                WritePrivateProfileStringA("DAD", "Integration", "50", OutPutString);
                WritePrivateProfileStringA("DAD", "Shutter", "+", OutPutString);

                // The coefficients p0..p4 are copied as text, unchanged, from DAD.ini into the new
                // file.
                GetPrivateProfileStringA("DAD", "p0", "", TmpString, 256, Application.StartupPath + "\\System\\DAD.ini");
                WritePrivateProfileStringA("DAD", "p0", TmpString.ToString(), OutPutString);
                GetPrivateProfileStringA("DAD", "p1", "", TmpString, 256, Application.StartupPath + "\\System\\DAD.ini");
                WritePrivateProfileStringA("DAD", "p1", TmpString.ToString(), OutPutString);
                GetPrivateProfileStringA("DAD", "p2", "", TmpString, 256, Application.StartupPath + "\\System\\DAD.ini");
                WritePrivateProfileStringA("DAD", "p2", TmpString.ToString(), OutPutString);
                GetPrivateProfileStringA("DAD", "p3", "", TmpString, 256, Application.StartupPath + "\\System\\DAD.ini");
                WritePrivateProfileStringA("DAD", "p3", TmpString.ToString(), OutPutString);
                GetPrivateProfileStringA("DAD", "p4", "", TmpString, 256, Application.StartupPath + "\\System\\DAD.ini");
                WritePrivateProfileStringA("DAD", "p4", TmpString.ToString(), OutPutString);
                WritePrivateProfileStringA("Directories", "C:\\ChromStar\\Data", TmpString.ToString(), OutPutString);
            }

            // Remembers the open file by path, because the rebuilt file list may place the new
            // file before it and shift every index after it.
            string szActFile = (actchannel >= 0) ? configuration_files[actchannel] : null;
            // Removing every button first keeps InitMyComponent from adding a second set next to
            // the old one.
            while (ExInstLayout.Controls.Count > 0)
            {
                ExInstLayout.Controls.Remove(ExInstLayout.Controls[0] as Button);
            }
            InitMyComponent();
            if (szActFile != null)
                actchannel = Array.IndexOf(configuration_files, szActFile);
            pCreate.Visible = false;
            // Opens the first button whose image name equals szPicture. Instruments that share one
            // picture are therefore told apart only by file order, and the first one in that order
            // is opened.
            foreach (Button B in ExInstLayout.Controls)
            {
                if (B.Name.ToString() == szPicture)
                {
                    ButtonClick(B, null);
                    break;
                }
            }
            // These toolbar actions need an open instrument; they are enabled here and in
            // ButtonClick.
            tbWizzard.Enabled = true;
            tsChangePic.Enabled = true;
        }

        #endregion

        #region Member Functions
        /// <summary>
        /// Stores the port for a device index (0 pump … 4 Aux2). The first time a device gets a
        /// port (stored value 0), preset text goes into fixed fields: index 0 fills tFlow, tPMax,
        /// tPMin, tCycle and tInjVol; index 1 fills tLoopVol, tMaxVol and tMaxInj; index 3 fills
        /// tWave and tRange; other indexes get none. nudPort shows the value only when that
        /// device's tab is selected.
        /// </summary>
        public void setRsPort(decimal port, int index)
        {
            if (iRSPort[index] == 0)
            {
                switch (index)
                {
                    case 0:
                        tFlow.Text = "1.0";
                        tPMax.Text = "400";
                        tPMin.Text = "0";
                        tCycle.Text = "1000";
                        tInjVol.Text = "10";
                        break;
                    case 1:
                        tLoopVol.Text = "25";
                        tMaxVol.Text = "12.5";
                        tMaxInj.Text = "9";
                        break;
                    case 3:
                        tWave.Text = "254";
                        tRange.Text = "1";
                        break;
                }
            }
            iRSPort[index] = port;
            if (index == tInstrumentTypes.SelectedIndex)
            {
                // Assigning nudPort raises OnNudChange, which marks the instrument dirty and sets
                // bInsloaded[lastdevice].
                nudPort.Value = port;
                // lDeaktivated is only hidden here. A zero port leaves it as OnNudChange set it.
                if (port > 0)
                    lDeaktivated.Visible = false;
            }
        }

        /// <summary>
        /// Stores the address for a device index and marks the device loaded, so OnChangeInsTab
        /// later shows the stored values instead of reading the file again. When that device's tab
        /// is selected, MultAdr must lie within nudAdr's 1..15, or the assignment throws.
        /// </summary>
        public void setMultAdr(decimal MultAdr, int index)
        {
            if (index == tInstrumentTypes.SelectedIndex)
                nudAdr.Value = MultAdr;
            iMultAdr[index] = MultAdr;
            bInsloaded[index] = true;
        }



        /// <summary>
        /// Copies the shared panel fields into the arrays for one slot. iMode true targets an ADC
        /// channel slot 0..3 plus the shared peak fields; false targets a device slot 0..4. It must
        /// run before the panel is refilled for another slot, or the edits are lost. It clears
        /// StoreFlag in both modes.
        /// </summary>
        public void StoreProperties(int channel, bool iMode)
        {
            if (iMode == true)
            {
                // A channel switched off (0) stays off here. Only bAdd_Click gives an empty slot a
                // nonzero number, so nudChannel cannot switch a removed channel back on.
                if (iChannelNo[channel] > 0)
                    iChannelNo[channel] = nudChannel.Value;
                szChannelName[channel] = tChannelName.Text;
                szChannelDimension[channel] = tDimension.Text;
                szChannelFactor[channel] = tFactor.Text;
                szChannelOffset[channel] = tOffset.Text;
                szSliwi = tSliWi.Text;
                szNoise = tNoise.Text;
                szThresh = tThresh.Text;
                szSkim = tSkim.Text;
                // An empty filter combo keeps the previous iGolay. Otherwise the text must be an
                // integer, or Convert throws.
                if (cboFilter.Text != "")
                    iGolay = Convert.ToInt32(cboFilter.Text);
                szMax = tMax.Text;
                szMin = tMin.Text;
            }
            else
            {
                iRSPort[channel] = nudPort.Value;
                iMultAdr[channel] = nudAdr.Value;
                if (cUseNet.Checked == true)
                    iUseNet[channel] = 1;
                else
                    iUseNet[channel] = 0;
                szMultComDll[channel] = tDllName.Text;

                szOpName[channel, 0] = toName1.Text;
                szOptPar[channel, 0] = toPar1.Text;
                bProgrammable[channel, 0] = chkPro1.Checked;

                szOpName[channel, 1] = toName2.Text;
                szOptPar[channel, 1] = toPar2.Text;
                bProgrammable[channel, 1] = chkPro2.Checked;

                szOpName[channel, 2] = toName3.Text;
                szOptPar[channel, 2] = toPar3.Text;
                bProgrammable[channel, 2] = chkPro3.Checked;

                szOpName[channel, 3] = toName4.Text;
                szOptPar[channel, 3] = toPar4.Text;
                bProgrammable[channel, 3] = chkPro4.Checked;
            }

            StoreFlag = false;
        }

        /// <summary>
        /// Writes the open instrument to configuration_files[Index]. Panel contents are committed
        /// to the arrays first. Then the sections are written in order: data directory, ADC
        /// channels and peak settings, DAD when a DAD tab exists, visualization file, and the five
        /// device sections. It expects an opened instrument, which sets actchannel and
        /// Dokumentation as ButtonClick does.
        /// </summary>
        public void SaveSettings(int Index)
        {
            int kk = 2;
            int zz;
            string s;

            // *****************************************************************    
            //  Saving Global Section
            // *****************************************************************    

            if ((ChannelTab.SelectedIndex >= 0) && (ChannelTab.SelectedIndex < iChannelNo.Length))
                StoreProperties(ChannelTab.SelectedIndex, true);
            // Commits the selected device tab. The other devices were committed when their tabs
            // were left.
            StoreProperties(tInstrumentTypes.SelectedIndex, false);

            // DataDir is trimmed before writing, so stray spaces from the text box never reach the
            // file.
            WritePrivateProfileStringA("Directories", "DataDir", tDefDir.Text.Trim(), configuration_files[Index]);

            // *****************************************************************    
            //  Saving Channel Section
            // *****************************************************************    
            string szChannel = "Channel1";
            // Channel 1 with number 0 loses its key entirely, while channels 2–4 get an empty
            // value instead. LoadParameters reads the ADC part only when Channel1 is present and
            // positive.
            if (iChannelNo[0] == 0)
                DeletePrivateProfileStringA("ADC", szChannel, configuration_files[Index]);
            else
            {
                s = iChannelNo[0].ToString();
                WritePrivateProfileStringA("ADC", szChannel, s, configuration_files[Index]);
            }
            // *****************************************************************    
            //  Saving ADC Ethernet Settings
            // *****************************************************************    
            if (ChannelTab.SelectedIndex > 1)
                s = "URL2";
            else
                s = "URL1";
            // Only the URL group of the selected channel tab is written: tabs at index 0–1 go to
            // URL1, later tabs to URL2. An unchecked box or an empty URL deletes the key.
            if (cbEther.Checked == true && tUrl.TextLength > 0)
            {
                WritePrivateProfileStringA("Net", s, tUrl.Text.Trim(), configuration_files[Index]);
            }
            else
            {
                DeletePrivateProfileStringA("Net", s, configuration_files[Index]);
            }

            s = szChannelName[0];
            szChannel = "Name1";
            WritePrivateProfileStringA("ADC", szChannel, s, configuration_files[Index]);

            s = szChannelDimension[0];
            szChannel = "Dimension1";
            WritePrivateProfileStringA("ADC", szChannel, s, configuration_files[Index]);

            s = szChannelOffset[0];
            szChannel = "Offset1";
            WritePrivateProfileStringA("ADC", szChannel, s, configuration_files[Index]);

            s = szChannelFactor[0];
            szChannel = "Factor1";
            WritePrivateProfileStringA("ADC", szChannel, s, configuration_files[Index]);

            // RemoteStop is a single key for the whole ADC section, taken from the one checkbox.
            // It is written again for every enabled channel below with the same value.
            if (chRemStop.Checked == true)
                s = ("1");
            else
                s = ("0");
            szChannel = "RemoteStop";
            WritePrivateProfileStringA("ADC", szChannel, s, configuration_files[Index]);
            // Writes channels 2..4 for existing tab positions, stopping at the tab count or at
            // four channels. Example: tabs [Channel1, Channel2, DAD] give TabCount 3. kk=2 writes
            // slot 1; kk=3 looks at slot 2, whose number is 0 when no third channel exists, and
            // blanks Channel3; the loop below then blanks Channel4.
            while ((kk - 1 < ChannelTab.TabCount) && (kk - 1 < 4))
            {
                szChannel = "Channel" + kk.ToString();
                if (iChannelNo[kk - 1] == 0)
                {
                    // An empty value rather than a deletion. LoadParameters stops scanning
                    // ChannelN keys at the first empty one, so channels after such a gap are not
                    // loaded.
                    WritePrivateProfileStringA("ADC", szChannel, "", configuration_files[Index]);
                    kk++;
                }
                else
                {
                    s = iChannelNo[kk - 1].ToString();
                    WritePrivateProfileStringA("ADC", szChannel, s, configuration_files[Index]);
                    s = szChannelName[kk - 1];
                    szChannel = "Name" + kk.ToString();
                    WritePrivateProfileStringA("ADC", szChannel, s, configuration_files[Index]);

                    s = szChannelDimension[kk - 1];
                    szChannel = "Dimension" + kk.ToString();
                    WritePrivateProfileStringA("ADC", szChannel, s, configuration_files[Index]);

                    s = szChannelOffset[kk - 1];
                    szChannel = "Offset" + kk.ToString();
                    WritePrivateProfileStringA("ADC", szChannel, s, configuration_files[Index]);

                    s = szChannelFactor[kk - 1];
                    szChannel = "Factor" + kk.ToString();
                    WritePrivateProfileStringA("ADC", szChannel, s, configuration_files[Index]);
                    if (chRemStop.Checked == true)
                        s = ("1");
                    else
                        s = ("0");
                    szChannel = "RemoteStop";
                    WritePrivateProfileStringA("ADC", szChannel, s, configuration_files[Index]);

                    kk++;
                }
            }
            // Blanks the ChannelN keys beyond the existing tabs, so a channel whose tab was
            // removed is not loaded again.
            while (kk - 1 < 4)
            {
                szChannel = "Channel" + kk.ToString();
                WritePrivateProfileStringA("ADC", szChannel, "", configuration_files[Index]);
                kk++;
            }


            // Peak settings come from the values last committed by StoreProperties in channel
            // mode, not straight from the text boxes.
            WritePrivateProfileStringA("ADC", "Slicewidth", szSliwi, configuration_files[Index]);
            WritePrivateProfileStringA("ADC", "Slopesens", szNoise, configuration_files[Index]);
            WritePrivateProfileStringA("ADC", "Maxbase", szThresh, configuration_files[Index]);
            WritePrivateProfileStringA("ADC", "Skimratio", szSkim, configuration_files[Index]);
            WritePrivateProfileStringA("ADC", "Filter", iGolay.ToString(), configuration_files[Index]);
            WritePrivateProfileStringA("ADC", "Max", szMax, configuration_files[Index]);
            WritePrivateProfileStringA("ADC", "Min", szMin, configuration_files[Index]);

            // DAD values are written straight from the DAD panel fields. That panel is not
            // mirrored into arrays, because there is only one DAD tab.
            if (bDad == true)
            {
                WritePrivateProfileStringA("DAD", "Slicewidth", tDadSli.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("DAD", "Slopesens", tDadNoise.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("DAD", "Maxbase", tDadThresh.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("DAD", "Skimratio", tDadSkim.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("DAD", "Filter", cboDadGolay.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("DAD", "Max", tDadMax.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("DAD", "Min", tDadMin.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("DAD", "WaveMax", tDadWaveMax.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("DAD", "WaveMin", tDadWaveMin.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("DAD", "Integration", tInteg.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("DAD", "Shutter", cboShutter.Text.ToString(), configuration_files[Index]);

                // Each coefficient is parsed in the current culture, the way LoadParameters
                // displays it, and written in en-US "e" format, the way LoadParameters parses it.
                // For example, 0.0125 is stored as 1.250000e-002. Non-numeric text throws and
                // leaves the remaining keys unwritten.
                for (zz = 0; zz < 5; zz++)
                {
                    double Coeff = 0;
                    switch (zz)
                    {
                        case 0:
                            Coeff = Convert.ToDouble(tp0.Text);
                            break;
                        case 1:
                            Coeff = Convert.ToDouble(tp1.Text);
                            break;
                        case 2:
                            Coeff = Convert.ToDouble(tp2.Text);
                            break;
                        case 3:
                            Coeff = Convert.ToDouble(tp3.Text);
                            break;
                        case 4:
                            Coeff = Convert.ToDouble(tp4.Text);
                            break;
                    }
                    s = "p" + zz.ToString();
                    WritePrivateProfileStringA("DAD", s, Coeff.ToString("e",
                        CultureInfo.CreateSpecificCulture("en-us")), configuration_files[Index]);

                }
            }
            // The visualization file path is written as shown, usually the full path picked in
            // bVizOpen_Click.
            WritePrivateProfileStringA("Visualization", "File", tVisu.Text.ToString(), configuration_files[Index]);
            // A device is saved only when its port is above 0. Otherwise each of its keys is
            // removed, and every removal rewrites the file once.
            if (iRSPort[0] > 0)
            {
                WritePrivateProfileStringA("Pump", "Port", iRSPort[0].ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Pump", "Adr", iMultAdr[0].ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Pump", "DLL", szMultComDll[0].Trim(), configuration_files[Index]);
                WritePrivateProfileStringA("Pump", "Value", tFlow.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Pump", "Max", tPMax.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Pump", "Min", tPMin.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Pump", "Cycle", tCycle.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Pump", "Net", iUseNet[0].ToString(), configuration_files[Index]);
                // The optional parameter keys are written after the fixed keys of the same
                // section, using this device's array slot.
                SaveUserSettings("Pump", 0, Index);
            }
            else
            {
                DeletePrivateProfileStringA("Pump", "Port", configuration_files[Index]);
                DeletePrivateProfileStringA("Pump", "Adr", configuration_files[Index]);
                DeletePrivateProfileStringA("Pump", "DLL", configuration_files[Index]);
                DeletePrivateProfileStringA("Pump", "Value", configuration_files[Index]);
                DeletePrivateProfileStringA("Pump", "Max", configuration_files[Index]);
                DeletePrivateProfileStringA("Pump", "Min", configuration_files[Index]);
                DeletePrivateProfileStringA("Pump", "Cycle", configuration_files[Index]);
                DeletePrivateProfileStringA("Pump", "Net", configuration_files[Index]);

            }
            if (iRSPort[1] > 0)
            {
                WritePrivateProfileStringA("Sampler", "Port", iRSPort[1].ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Sampler", "Adr", iMultAdr[1].ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Sampler", "DLL", szMultComDll[1].Trim(), configuration_files[Index]);
                WritePrivateProfileStringA("Sampler", "Loop", tLoopVol.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Sampler", "MaxVol", tMaxVol.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Sampler", "Volume", tInjVol.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Sampler", "MaxInj", tMaxInj.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Sampler", "Net", iUseNet[1].ToString(), configuration_files[Index]);

                SaveUserSettings("Sampler", 1, Index);
            }
            else
            {
                DeletePrivateProfileStringA("Sampler", "Port", configuration_files[Index]);
                DeletePrivateProfileStringA("Sampler", "Adr", configuration_files[Index]);
                DeletePrivateProfileStringA("Sampler", "DLL", configuration_files[Index]);
                DeletePrivateProfileStringA("Sampler", "Loop", configuration_files[Index]);
                DeletePrivateProfileStringA("Sampler", "MaxVol", configuration_files[Index]);
                DeletePrivateProfileStringA("Sampler", "Volume", configuration_files[Index]);
                DeletePrivateProfileStringA("Sampler", "MaxInj", configuration_files[Index]);
                DeletePrivateProfileStringA("Sampler", "Net", configuration_files[Index]);
            }
            if (iRSPort[2] > 0)
            {
                WritePrivateProfileStringA("Detector", "Port", iRSPort[2].ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Detector", "Adr", iMultAdr[2].ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Detector", "DLL", szMultComDll[2].Trim(), configuration_files[Index]);
                WritePrivateProfileStringA("Detector", "Wavelength", tWave.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Detector", "Range", tRange.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Detector", "Net", iUseNet[2].ToString(), configuration_files[Index]);
                SaveUserSettings("Detector", 2, Index);
            }
            else
            {
                DeletePrivateProfileStringA("Detector", "Port", configuration_files[Index]);
                DeletePrivateProfileStringA("Detector", "Adr", configuration_files[Index]);
                DeletePrivateProfileStringA("Detector", "DLL", configuration_files[Index]);
                DeletePrivateProfileStringA("Detector", "Wavelength", configuration_files[Index]);
                DeletePrivateProfileStringA("Detector", "Range", configuration_files[Index]);
                DeletePrivateProfileStringA("Detector", "Net", configuration_files[Index]);
            }
            if (iRSPort[3] > 0)
            {
                WritePrivateProfileStringA("Aux1", "Port", iRSPort[3].ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Aux1", "Adr", iMultAdr[3].ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Aux1", "DLL", szMultComDll[3].Trim(), configuration_files[Index]);
                WritePrivateProfileStringA("Aux1", "Device", tDevice1.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Aux1", "Net", iUseNet[3].ToString(), configuration_files[Index]);
                SaveUserSettings("Aux1", 3, Index);
            }
            else
            {
                DeletePrivateProfileStringA("Aux1", "Port", configuration_files[Index]);
                DeletePrivateProfileStringA("Aux1", "Adr", configuration_files[Index]);
                DeletePrivateProfileStringA("Aux1", "DLL", configuration_files[Index]);
                DeletePrivateProfileStringA("Aux1", "Device", configuration_files[Index]);
                DeletePrivateProfileStringA("Aux1", "Net", configuration_files[Index]);
            }
            if (iRSPort[4] > 0)
            {
                WritePrivateProfileStringA("Aux2", "Port", iRSPort[4].ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Aux2", "Adr", iMultAdr[4].ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Aux2", "DLL", szMultComDll[4].Trim(), configuration_files[Index]);
                WritePrivateProfileStringA("Aux2", "Device", tDevice2.Text.ToString(), configuration_files[Index]);
                WritePrivateProfileStringA("Aux2", "Net", iUseNet[4].ToString(), configuration_files[Index]);
                SaveUserSettings("Aux2", 4, Index);
            }
            else
            {
                DeletePrivateProfileStringA("Aux2", "Port", configuration_files[Index]);
                DeletePrivateProfileStringA("Aux2", "Adr", configuration_files[Index]);
                DeletePrivateProfileStringA("Aux2", "DLL", configuration_files[Index]);
                DeletePrivateProfileStringA("Aux2", "Device", configuration_files[Index]);
                DeletePrivateProfileStringA("Aux2", "Net", configuration_files[Index]);
            }
            // Documentation is saved last, and the dirty flag is cleared only after every write
            // has succeeded. An exception before this point leaves bSaveFlag set, so the close
            // prompt still appears.
            Dokumentation.Save_Docu();
            bSaveFlag = false;
        }

        /// <summary>
        /// Writes the four optional parameters of device DevIndex into section InstKey. Slot k is
        /// stored as OPark=name, plus a key named by that name holding the value, plus
        /// Programmablek=name when its box is ticked. Slots are written in order, and the first
        /// empty name ends the chain. For that empty slot, the name previously stored under its
        /// OPar key is looked up and every line containing it is deleted. Any exception, such as a
        /// null name, ends the method silently.
        /// </summary>
        public void SaveUserSettings(string InstKey, int DevIndex, int FileIndex)
        {
            StringBuilder tmp = new StringBuilder("", 256);

            try
            {
                // Example with names "Pressure", "", "Temp": slot 1 is written as OPar1=Pressure
                // and Pressure=<value>. Slot 2 is empty, so the name under OPar2 is looked up and
                // the lines containing it removed. "Temp" is never written, because the chain
                // stopped at slot 2.
                if (szOpName[DevIndex, 0].Trim() != "")
                {
                    WritePrivateProfileStringA(InstKey, "OPar1", szOpName[DevIndex, 0].ToString(), configuration_files[FileIndex]);
                    WritePrivateProfileStringA(InstKey, szOpName[DevIndex, 0].ToString(), szOptPar[DevIndex, 0].ToString(), configuration_files[FileIndex]);

                    if (bProgrammable[DevIndex, 0] == true)
                        WritePrivateProfileStringA(InstKey, "Programmable1", szOpName[DevIndex, 0].ToString(), configuration_files[FileIndex]);
                    else
                        if (GetPrivateProfileStringA(InstKey, "Programmable1", "", tmp, 256, configuration_files[FileIndex]) > 0)
                            DeletePrivateProfileStringA(InstKey, "Programmable1", configuration_files[FileIndex]);

                    if (szOpName[DevIndex, 1].Trim() != "")
                    {
                        WritePrivateProfileStringA(InstKey, "OPar2", szOpName[DevIndex, 1].ToString(), configuration_files[FileIndex]);
                        WritePrivateProfileStringA(InstKey, szOpName[DevIndex, 1].ToString(), szOptPar[DevIndex, 1].ToString(), configuration_files[FileIndex]);

                        if (bProgrammable[DevIndex, 1] == true)
                            WritePrivateProfileStringA(InstKey, "Programmable2", szOpName[DevIndex, 1].ToString(), configuration_files[FileIndex]);
                        else
                            if (GetPrivateProfileStringA(InstKey, "Programmable2", "", tmp, 256, configuration_files[FileIndex]) > 0)
                                DeletePrivateProfileStringA(InstKey, "Programmable2", configuration_files[FileIndex]);

                        if (szOpName[DevIndex, 2].Trim() != "")
                        {
                            WritePrivateProfileStringA(InstKey, "OPar3", szOpName[DevIndex, 2].ToString(), configuration_files[FileIndex]);
                            WritePrivateProfileStringA(InstKey, szOpName[DevIndex, 2].ToString(), szOptPar[DevIndex, 2].ToString(), configuration_files[FileIndex]);

                            if (bProgrammable[DevIndex, 2] == true)
                                WritePrivateProfileStringA(InstKey, "Programmable3", szOpName[DevIndex, 2].ToString(), configuration_files[FileIndex]);
                            else
                                if (GetPrivateProfileStringA(InstKey, "Programmable3", "", tmp, 256, configuration_files[FileIndex]) > 0)
                                    DeletePrivateProfileStringA(InstKey, "Programmable3", configuration_files[FileIndex]);

                            if (szOpName[DevIndex, 3].Trim() != "")
                            {
                                WritePrivateProfileStringA(InstKey, "OPar4", szOpName[DevIndex, 3].ToString(), configuration_files[FileIndex]);
                                WritePrivateProfileStringA(InstKey, szOpName[DevIndex, 3].ToString(), szOptPar[DevIndex, 3].ToString(), configuration_files[FileIndex]);

                                if (bProgrammable[DevIndex, 3] == true)
                                    WritePrivateProfileStringA(InstKey, "Programmable4", szOpName[DevIndex, 3].ToString(), configuration_files[FileIndex]);
                                else
                                    if (GetPrivateProfileStringA(InstKey, "Programmable4", "", tmp, 256, configuration_files[FileIndex]) > 0)
                                        DeletePrivateProfileStringA(InstKey, "Programmable4", configuration_files[FileIndex]);

                            }
                            else
                                if (GetPrivateProfileStringA(InstKey, "OPar4", "", tmp, 256, configuration_files[FileIndex]) > 0)
                                    DeletePrivateProfileStringA(InstKey, tmp.ToString(), configuration_files[FileIndex]);
                                else
                                    if (GetPrivateProfileStringA(InstKey, "Programmable4", "", tmp, 256, configuration_files[FileIndex]) > 0)
                                        DeletePrivateProfileStringA(InstKey, tmp.ToString(), configuration_files[FileIndex]);
                        }
                        else
                            if (GetPrivateProfileStringA(InstKey, "OPar3", "", tmp, 256, configuration_files[FileIndex]) > 0)
                                DeletePrivateProfileStringA(InstKey, tmp.ToString(), configuration_files[FileIndex]);
                    }
                    else
                        if (GetPrivateProfileStringA(InstKey, "OPar2", "", tmp, 256, configuration_files[FileIndex]) > 0)
                            DeletePrivateProfileStringA(InstKey, tmp.ToString(), configuration_files[FileIndex]);
                }
                else
                    if (GetPrivateProfileStringA(InstKey, "OPar1", "", tmp, 256, configuration_files[FileIndex]) > 0)
                        DeletePrivateProfileStringA(InstKey, tmp.ToString(), configuration_files[FileIndex]);
            }
            catch { }
        }

        /// <summary>
        /// Fills every tab and panel from configuration_files[actchannel] and rebuilds the channel
        /// tabs. A backup copy is made first, so reload and the save prompts can restore the file.
        /// The loaded ADC and device values are committed to slot 0 with their loaded flags set.
        /// bSaveFlag is then cleared, because filling the fields fired OnTextChange. Does nothing
        /// while no instrument is selected.
        /// </summary>
        public void LoadParameters()
        {
            string s;
            StringBuilder TmpB;
            int length;
            if (actchannel < 0)
                return;

            lBoards.Text = GetResourceString("ADBoards");
            szConfigBackup = configuration_files[actchannel];
            szConfigBackup = szConfigBackup.Substring(0, szConfigBackup.Length - 6);
            szConfigBackup += "backup";
            // The backup overwrites any copy of the same name, so it always reflects the file as
            // it was when this instrument was opened.
            File.Copy(configuration_files[actchannel], szConfigBackup, true);

            try
            {
                // Clears the channel tabs and removes the third property tab, the documentation
                // tab when present. Either step may throw when there is nothing to remove; the
                // catch lets loading continue.
                ChannelTab.TabPages.Clear();
                Propertytab.TabPages.Remove(Propertytab.TabPages[2]);
            }
            catch { }

            LastIndex = 0;
            TmpB = new StringBuilder("", 256);
            Propertytab.Visible = true;

            // *************************************************************
            // -------     Loading Gegneral Parameters
            //**************************************************************
            length = GetPrivateProfileStringA("ADC", "Channel1", "", TmpB, 256, configuration_files[actchannel]);
            // The ADC part is read only when Channel1 is a positive number. A non-numeric value
            // makes Convert throw out of LoadParameters.
            if ((length > 0) && (Convert.ToInt32(TmpB.ToString()) > 0))
            {
                length = GetPrivateProfileStringA("Net", "URL1", "", TmpB, 256, configuration_files[actchannel]);
                // With URL1 set, the board library receives both URLs. Without it, empty URLs are
                // passed and the serial buffers are emptied before the boards are queried.
                if (length > 0)
                {
                    s = TmpB.ToString();
                    cbEther.Checked = true;
                    tUrl.Text = TmpB.ToString();
                    length = GetPrivateProfileStringA("Net", "URL2", "", TmpB, 256, configuration_files[actchannel]);
                    set_URL(s, TmpB.ToString(), 200);

                }
                else
                {
                    cbEther.Checked = false;
                    tUrl.Text = "";
                    set_URL("", "", 200);
                    sbADC1.Remove(0, sbADC1.Length);
                    sbADC2.Remove(0, sbADC2.Length);
                }

                // For each board: if the live serial is accepted and differs from the stored Board
                // key, the user is warned and the file updated at once. If it is not accepted, the
                // stored serial is read into the buffer instead, so lBoards still shows the last
                // known board.
                getserial(sbADC1, 1);
                if (checkserial(sbADC1.ToString()) != 0)
                {
                    GetPrivateProfileStringA("ADC", "Board1", "", TmpB, 256, configuration_files[actchannel]);
                    if (sbADC1.ToString() != TmpB.ToString())
                    {
                        MessageBox.Show(GetResourceString("ADChange1"), GetResourceString("ConfChange"),
                                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        WritePrivateProfileStringA("ADC", "Board1", sbADC1.ToString(), configuration_files[actchannel]);
                    }
                }
                else
                    GetPrivateProfileStringA("ADC", "Board1", "", sbADC1, 256, configuration_files[actchannel]);

                getserial(sbADC2, 3);
                if (checkserial(sbADC2.ToString()) != 0)
                {
                    GetPrivateProfileStringA("ADC", "Board2", "", TmpB, 256, configuration_files[actchannel]);
                    if (sbADC2.ToString() != TmpB.ToString())
                    {
                        MessageBox.Show(GetResourceString("ADChange2"), GetResourceString("ConfChange"),
                                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        WritePrivateProfileStringA("ADC", "Board2", sbADC2.ToString(), configuration_files[actchannel]);
                    }
                }
                else
                    GetPrivateProfileStringA("ADC", "Board2", "", sbADC2, 256, configuration_files[actchannel]);

                // Creates the first channel tab at position 0. LastIndex becomes 1, so the
                // LastIndex - 1 below addresses slot 0.
                showChannelTab(LastIndex++);
                lBoards.Text = GetResourceString("ADBoards") + sbADC1.ToString();
                // The second board is listed only when its serial text is longer than two
                // characters.
                if (sbADC2.Length > 2)
                    lBoards.Text += GetResourceString("AD32") + sbADC2.ToString();

                // Uses <startup>\Data as the fallback when DataDir is missing.
                length = GetPrivateProfileStringA("Directories", "DataDir", Application.StartupPath.ToString() + "\\Data", TmpB, 256, configuration_files[actchannel]);
                if (length > 0)
                    tDefDir.Text = TmpB.ToString();

                // ADC Channel 1 definitions
                length = GetPrivateProfileStringA("ADC", "Channel1", "", TmpB, 256, configuration_files[actchannel]);
                if (length > 0)
                {
                    iChannelNo[LastIndex - 1] = Convert.ToDecimal(TmpB.ToString());
                    nudChannel.Value = iChannelNo[LastIndex - 1];
                }
                else
                {
                    iChannelNo[LastIndex - 1] = 0;
                    nudChannel.Value = iChannelNo[LastIndex - 1];
                }

                length = GetPrivateProfileStringA("ADC", "Name1", "Channel1", TmpB, 256, configuration_files[actchannel]);
                tChannelName.Text = TmpB.ToString();

                length = GetPrivateProfileStringA("ADC", "Dimension1", "mV", TmpB, 256, configuration_files[actchannel]);
                tDimension.Text = TmpB.ToString();

                length = GetPrivateProfileStringA("ADC", "Offset1", "0.0000", TmpB, 256, configuration_files[actchannel]);
                tOffset.Text = TmpB.ToString();

                length = GetPrivateProfileStringA("ADC", "Factor1", "1.000", TmpB, 256, configuration_files[actchannel]);
                tFactor.Text = TmpB.ToString();

                length = GetPrivateProfileStringA("ADC", "Slicewidth", "500", TmpB, 256, configuration_files[actchannel]);
                tSliWi.Text = TmpB.ToString();

                length = GetPrivateProfileStringA("ADC", "Slopesens", "100", TmpB, 256, configuration_files[actchannel]);
                tNoise.Text = TmpB.ToString();

                length = GetPrivateProfileStringA("ADC", "Maxbase", "500", TmpB, 256, configuration_files[actchannel]);
                tThresh.Text = TmpB.ToString();

                length = GetPrivateProfileStringA("ADC", "Skimratio", "3", TmpB, 256, configuration_files[actchannel]);
                tSkim.Text = TmpB.ToString();

                length = GetPrivateProfileStringA("ADC", "RemoteStop", "0", TmpB, 256, configuration_files[actchannel]);
                if (TmpB.ToString() != "0")
                    chRemStop.Checked = true;
                else
                    chRemStop.Checked = false;

                length = GetPrivateProfileStringA("ADC", "Filter", "5", TmpB, 256, configuration_files[actchannel]);
                // Selects the first of the six filter entries whose text equals the stored value.
                // With no match, the combo keeps its previous selection.
                for (int zz = 0; zz < 6; zz++)
                {
                    if (cboFilter.Items[zz].ToString() == TmpB.ToString())
                    {
                        cboFilter.SelectedIndex = zz;
                        break;
                    }
                }
                length = GetPrivateProfileStringA("ADC", "Min", "-10", TmpB, 256, configuration_files[actchannel]);
                tMin.Text = TmpB.ToString();

                length = GetPrivateProfileStringA("ADC", "Max", "100", TmpB, 256, configuration_files[actchannel]);
                tMax.Text = TmpB.ToString();
                // Channel 1 is marked loaded and committed, so OnChangeTab refills the panel from
                // memory when the user returns to it.
                bloaded[0] = true;
                StoreProperties(0, true);

                // further ADC Channel definitions
                int kk = 2;
                // Scans Channel2, Channel3, … until a key is missing or empty (length 0). A
                // positive number gets a tab at the next position; zero or a negative number is
                // blanked in the file and the scan goes on. Example: Channel2=2 and Channel3=""
                // give two tabs and stop without reading Channel4.
                for (length = 1; length > 0; kk++)
                {
                    s = "Channel" + kk.ToString();
                    length = GetPrivateProfileStringA("ADC", s, "", TmpB, 256, configuration_files[actchannel]);
                    if (length > 0)
                    {
                        if (Convert.ToInt32(TmpB.ToString()) > 0)
                        {
                            iChannelNo[LastIndex] = Convert.ToDecimal(TmpB.ToString());
                            showChannelTab(LastIndex++);
                        }
                        else
                            WritePrivateProfileStringA("ADC", s, "", configuration_files[actchannel]);
                    }
                }
            }

            // *************************************************************
            // -------     Diode Array
            //**************************************************************
            length = GetPrivateProfileStringA("DAD", "Diodes", "", TmpB, 256, configuration_files[actchannel]);
            // A Diodes key adds the DAD tab after the channel tabs. The diode count and resolution
            // are shown in labels only and are never written back by SaveSettings.
            if (length > 0)
            {
                showDadTab();
                lDiodes.Text = TmpB.ToString();

                GetPrivateProfileStringA("DAD", "Integration", "50", TmpB, 256, configuration_files[actchannel]);
                tInteg.Text = TmpB.ToString();

                GetPrivateProfileStringA("DAD", "Resolution", "0.8", TmpB, 256, configuration_files[actchannel]);
                lResol.Text = TmpB.ToString();

                GetPrivateProfileStringA("DAD", "Shutter", "256", TmpB, 256, configuration_files[actchannel]);
                // Only "-" selects the second shutter entry. Any other text, including the "256"
                // fallback, selects the first.
                if (TmpB.ToString() == "-")
                    cboShutter.SelectedIndex = 1;
                else
                    cboShutter.SelectedIndex = 0;

                GetPrivateProfileStringA("DAD", "WaveMin", "190", TmpB, 256, configuration_files[actchannel]);
                tDadWaveMin.Text = TmpB.ToString();

                GetPrivateProfileStringA("DAD", "WaveMax", "640", TmpB, 256, configuration_files[actchannel]);
                tDadWaveMax.Text = TmpB.ToString();

                GetPrivateProfileStringA("DAD", "Min", "-10", TmpB, 256, configuration_files[actchannel]);
                tDadMin.Text = TmpB.ToString();

                GetPrivateProfileStringA("DAD", "Max", "100", TmpB, 256, configuration_files[actchannel]);
                tDadMax.Text = TmpB.ToString();

                GetPrivateProfileStringA("DAD", "Slicewidth", "500", TmpB, 256, configuration_files[actchannel]);
                tDadSli.Text = TmpB.ToString();

                GetPrivateProfileStringA("DAD", "Slopesens", "100", TmpB, 256, configuration_files[actchannel]);
                tDadNoise.Text = TmpB.ToString();

                GetPrivateProfileStringA("DAD", "Maxbase", "500", TmpB, 256, configuration_files[actchannel]);
                tDadThresh.Text = TmpB.ToString();

                GetPrivateProfileStringA("DAD", "Skimratio", "3", TmpB, 256, configuration_files[actchannel]);
                tDadSkim.Text = TmpB.ToString();

                GetPrivateProfileStringA("DAD", "Filter", "5", TmpB, 256, configuration_files[actchannel]);
                for (int zz = 0; zz < 6; zz++)
                {
                    if (cboDadGolay.Items[zz].ToString() == TmpB.ToString())
                    {
                        cboDadGolay.SelectedIndex = zz;
                        break;
                    }
                }

                // Coefficients are parsed with en-US rules, matching how SaveSettings writes them,
                // and shown in the current culture's "e" format. A missing key falls back to
                // "0.000", which shows as zero.
                for (int zz = 0; zz < 5; zz++)
                {
                    double Coeff = 0;
                    s = "p" + zz.ToString();
                    length = GetPrivateProfileStringA("DAD", s, "0.000", TmpB, 256, configuration_files[actchannel]);
                    if (length > 0)
                    {
                        Coeff = Convert.ToDouble(TmpB.ToString(), CultureInfo.CreateSpecificCulture("en-us"));
                    }
                    switch (zz)
                    {
                        case 0:
                            tp0.Text = Coeff.ToString("e");
                            break;
                        case 1:
                            tp1.Text = Coeff.ToString("e");
                            break;
                        case 2:
                            tp2.Text = Coeff.ToString("e");
                            break;
                        case 3:
                            tp3.Text = Coeff.ToString("e");
                            break;
                        case 4:
                            tp4.Text = Coeff.ToString("e");
                            break;
                    }
                }
            }

            // *************************************************************
            // -------     Visualization Settings
            //**************************************************************
            length = GetPrivateProfileStringA("Visualization", "File", "", TmpB, 256, configuration_files[actchannel]);
            tVisu.Text = TmpB.ToString();

            // *************************************************************
            // -------     Pump
            //**************************************************************
            length = GetPrivateProfileStringA("Pump", "Port", "", TmpB, 256, configuration_files[actchannel]);
            // The pump's port, address and options are read here only if it has a Port. The other
            // devices get just their type-specific fields here; their port and option fields are
            // read by OnChangeInsTab when their tab is first selected.
            if (length > 0)
            {
                // Assigning nudPort raises OnNudChange, which marks bInsloaded[lastdevice]. After
                // ButtonClick that is the pump slot, because lastdevice was reset to 0 and the
                // pump tab selected.
                nudPort.Value = Convert.ToDecimal(TmpB.ToString());

                GetPrivateProfileStringA("Pump", "Adr", "1", TmpB, 256, configuration_files[actchannel]);
                // Stored values must fit the controls' ranges, 0..99 for Port and 1..15 for Adr. A
                // value outside them throws out of LoadParameters.
                nudAdr.Value = Convert.ToDecimal(TmpB.ToString());

                length = GetPrivateProfileStringA("Pump", "DLL", "", TmpB, 256, configuration_files[actchannel]);
                if (length > 0)
                    tDllName.Text = TmpB.ToString();

                GetPrivateProfileStringA("Pump", "Net", "0", TmpB, 256, configuration_files[actchannel]);
                length = Convert.ToInt32(TmpB.ToString());
                if (length > 0)
                    cUseNet.Checked = true;
                else
                    cUseNet.Checked = false;

                GetPrivateProfileStringA("Pump", "Value", "1.0", TmpB, 256, configuration_files[actchannel]);
                tFlow.Text = TmpB.ToString();
                GetPrivateProfileStringA("Pump", "Max", "300", TmpB, 256, configuration_files[actchannel]);
                tPMax.Text = TmpB.ToString();
                GetPrivateProfileStringA("Pump", "Min", "0", TmpB, 256, configuration_files[actchannel]);
                tPMin.Text = TmpB.ToString();
                GetPrivateProfileStringA("Pump", "Cycle", "1", TmpB, 256, configuration_files[actchannel]);
                tCycle.Text = TmpB.ToString();


                // OPar1 holds a parameter name that is itself a key. With OPar1=Pressure and
                // Pressure=5, the fields show "Pressure" and "5", and Programmable1=Pressure ticks
                // the box.
                length = GetPrivateProfileStringA("Pump", "OPar1", "", TmpB, 256, configuration_files[actchannel]);
                if (length > 0)
                {
                    toName1.Text = TmpB.ToString();
                    GetPrivateProfileStringA("Pump", TmpB.ToString(), "0", TmpB, 256, configuration_files[actchannel]);
                    toPar1.Text = TmpB.ToString();

                    GetPrivateProfileStringA("Pump", "Programmable1", "", TmpB, 256, configuration_files[actchannel]);
                    if ((TmpB.ToString() == toName1.Text.ToString()) && (TmpB.ToString() != ""))
                        chkPro1.Checked = true;
                    else
                        chkPro1.Checked = false;
                }

                length = GetPrivateProfileStringA("Pump", "OPar2", "", TmpB, 256, configuration_files[actchannel]);
                if (length > 0)
                {
                    toName2.Text = TmpB.ToString();
                    GetPrivateProfileStringA("Pump", TmpB.ToString(), "0", TmpB, 256, configuration_files[actchannel]);
                    toPar2.Text = TmpB.ToString();
                    GetPrivateProfileStringA("Pump", "Programmable2", "", TmpB, 256, configuration_files[actchannel]);
                    if ((TmpB.ToString() == toName2.Text.ToString()) && (TmpB.ToString() != ""))
                        chkPro2.Checked = true;
                    else
                        chkPro2.Checked = false;
                }

                length = GetPrivateProfileStringA("Pump", "OPar3", "", TmpB, 256, configuration_files[actchannel]);
                if (length > 0)
                {
                    toName3.Text = TmpB.ToString();
                    GetPrivateProfileStringA("Pump", TmpB.ToString(), "0", TmpB, 256, configuration_files[actchannel]);
                    toPar3.Text = TmpB.ToString();
                    GetPrivateProfileStringA("Pump", "Programmable3", "", TmpB, 256, configuration_files[actchannel]);
                    if ((TmpB.ToString() == toName3.Text.ToString()) && (TmpB.ToString() != ""))
                        chkPro3.Checked = true;
                    else
                        chkPro3.Checked = false;
                }

                length = GetPrivateProfileStringA("Pump", "OPar4", "", TmpB, 256, configuration_files[actchannel]);
                if (length > 0)
                {
                    toName4.Text = TmpB.ToString();
                    GetPrivateProfileStringA("Pump", TmpB.ToString(), "0", TmpB, 256, configuration_files[actchannel]);
                    toPar4.Text = TmpB.ToString();
                    GetPrivateProfileStringA("Pump", "Programmable4", "", TmpB, 256, configuration_files[actchannel]);
                    if ((TmpB.ToString() == toName4.Text.ToString()) && (TmpB.ToString() != ""))
                        chkPro4.Checked = true;
                    else
                        chkPro4.Checked = false;

                }

            }

            // *************************************************************
            // -------     Sampler
            //**************************************************************
            length = GetPrivateProfileStringA("Sampler", "Port", "", TmpB, 256, configuration_files[actchannel]);
            // The sampler, detector and auxiliary blocks only read their type-specific fields. A
            // device without a Port leaves those fields as ButtonClick cleared them.
            if (length > 0)
            {
                GetPrivateProfileStringA("Sampler", "Loop", "25", TmpB, 256, configuration_files[actchannel]);
                tLoopVol.Text = TmpB.ToString();
                GetPrivateProfileStringA("Sampler", "MaxVol", "300", TmpB, 256, configuration_files[actchannel]);
                tMaxVol.Text = TmpB.ToString();
                GetPrivateProfileStringA("Sampler", "Volume", "0", TmpB, 256, configuration_files[actchannel]);
                tInjVol.Text = TmpB.ToString();
                GetPrivateProfileStringA("Sampler", "MaxInj", "1", TmpB, 256, configuration_files[actchannel]);
                tMaxInj.Text = TmpB.ToString();
            }

            // *************************************************************
            // -------     Detector
            //**************************************************************
            length = GetPrivateProfileStringA("Detector", "Port", "", TmpB, 256, configuration_files[actchannel]);
            if (length > 0)
            {
                GetPrivateProfileStringA("Detector", "Wavelength", "254", TmpB, 256, configuration_files[actchannel]);
                tWave.Text = TmpB.ToString();
                GetPrivateProfileStringA("Detector", "Range", "1", TmpB, 256, configuration_files[actchannel]);
                tRange.Text = TmpB.ToString();
            }

            // *************************************************************
            // -------     Aux1
            //**************************************************************
            length = GetPrivateProfileStringA("Aux1", "Port", "", TmpB, 256, configuration_files[actchannel]);
            if (length > 0)
            {
                GetPrivateProfileStringA("Aux1", "Device", "Device1", TmpB, 256, configuration_files[actchannel]);
                tDevice1.Text = TmpB.ToString();
            }

            // *************************************************************
            // -------     Aux2
            //**************************************************************
            length = GetPrivateProfileStringA("Aux2", "Port", "", TmpB, 256, configuration_files[actchannel]);
            if (length > 0)
            {
                GetPrivateProfileStringA("Aux2", "Device", "Device2", TmpB, 256, configuration_files[actchannel]);
                tDevice2.Text = TmpB.ToString();
            }

            // Commits what the device fields now hold into slot 0, matching the pump tab that is
            // selected.
            StoreProperties(0, false);
            bInsloaded[0] = true;
            // Cleared last, because nearly every assignment above fired OnTextChange.
            bSaveFlag = false;
        }


        /// <summary>
        /// Appends the DAD tab at position LastIndex and advances LastIndex. Its Name "DADTab" is
        /// what OnChangeTab, bAdd_Click and bRemove_Click test to tell it apart from channel tabs.
        /// The Paint handler is what later places pDad inside it.
        /// </summary>
        private void showDadTab()
        {

            ChannelTabx[LastIndex] = new TabPage();
            ChannelTabx[LastIndex].Paint += new PaintEventHandler(OnChangeTab);
            ChannelTabx[LastIndex].ImageIndex = 0;
            ChannelTabx[LastIndex].Location = new System.Drawing.Point(4, 23);
            ChannelTabx[LastIndex].Name = "DADTab";
            ChannelTabx[LastIndex].Size = new System.Drawing.Size(510, 475);
            ChannelTabx[LastIndex].TabIndex = LastIndex + 1;
            ChannelTabx[LastIndex].Text = "DAD     ";
            ChannelTabx[LastIndex].UseVisualStyleBackColor = true;
            this.ChannelTab.Controls.Add(ChannelTabx[LastIndex++]);
            bDad = true;
        }

        /// <summary>
        /// Creates a channel tab and inserts it at index, so it lands before a DAD tab already at
        /// that position. The caption is the "Channel" resource text followed by index + 1; index 1
        /// gets the number 2. The caller updates LastIndex.
        /// </summary>
        private void showChannelTab(int index)
        {
            int Index = index + 1;
            ChannelTabx[index] = new TabPage();
            ChannelTabx[index].ImageIndex = 1;
            ChannelTabx[index].Paint += new PaintEventHandler(OnChangeTab);
            ChannelTabx[index].Name = "Channeltab" + index.ToString();
            ChannelTabx[index].Size = new System.Drawing.Size(510, 475);
            ChannelTabx[index].TabIndex = 5;
            ChannelTabx[index].Text = GetResourceString("Channel") + Index.ToString();
            ChannelTabx[index].UseVisualStyleBackColor = true;
            ChannelTab.TabPages.Insert(index, ChannelTabx[index]);
        }
        #endregion

        #region EventFuctions

        /// <summary>
        /// Shows the instrument's file name, kept in the button's BUTTONPROP, as its tooltip.
        /// </summary>
        private void BMouseHover(object sender, System.EventArgs e)
        {
            Button B = sender as Button;
            BUTTONPROP BP = B.Tag as BUTTONPROP;
            toolTipC.SetToolTip(sender as Button, BP.ButtonName);
        }

        /// <summary>
        /// Opens the clicked instrument. First the previous one is finished: its unsaved edits are
        /// saved or undone, its backup deleted and its documentation tab disposed. Then every
        /// loaded flag and device field is reset, actchannel set from the tag, LoadParameters run
        /// and a fresh documentation tab added. The clicked button is drawn larger than the rest.
        /// </summary>
        private void ButtonClick(object sender, System.EventArgs e)
        {
            BUTTONPROP BP = (sender as Button).Tag as BUTTONPROP;
            pCreate.Visible = false;
            pNoInstrument.Visible = false;
            foreach (Button B in ExInstLayout.Controls)
            {
                // Unselected buttons shrink to 80x80 with a margin of 10, while the clicked one
                // keeps 94x94 with a margin of 3. Each therefore still takes 100 pixels in the
                // flow layout, and the other buttons do not shift.
                B.Size = new Size(80, 80);
                B.Margin = new Padding(10, 10, 10, 10);
            }

            (sender as Button).Size = new Size(94, 94);
            (sender as Button).Margin = new Padding(3, 3, 3, 3); ;
            // Unsaved edits of the previous instrument are either saved or undone by copying its
            // backup back, before the switch loses them.
            if ((bSaveFlag == true) && (szConfigBackup.Length > 0))
            {
                if (MessageBox.Show(GetResourceString("Save Changes"), tslInstName.Text.ToString(), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    SaveSettings(actchannel);
                else
                    File.Copy(szConfigBackup, configuration_files[actchannel], true);

            }
            try
            {
                // The try also covers the first click, when no backup path has been set yet.
                if (szConfigBackup.Length > 0)
                    File.Delete(szConfigBackup);
            }
            catch { }

            // Clears the loaded flags, so the new file's values are read instead of the previous
            // instrument's arrays.
            for (int i = 0; i < 4; i++)
            {
                bloaded[i] = false;
                bInsloaded[i] = false;
            }
            bInsloaded[4] = false;
            // The previous documentation tab and editor are removed before the new instrument's
            // are created below.
            if (Dokumentation != null)
            {
                Propertytab.TabPages.Remove(DocPage);
                Dokumentation.Dispose();
            }

            actchannel = BP.ButtonIndex - 1;
            tslInstName.Text = BP.ButtonName;
            lastdevice = 0;
            lastchannel = 0;
            // Resetting these fields fires OnTextChange and OnNudChange, which marks the
            // instrument dirty. LoadParameters clears bSaveFlag at its end, so it must run after
            // these assignments.
            nudPort.Value = 0;
            nudAdr.Value = 1;
            tDllName.Text = "";
            tFlow.Text = "";
            tPMin.Text = "";
            tPMax.Text = "";
            tCycle.Text = "";
            toName1.Text = "";
            toName2.Text = "";
            toName3.Text = "";
            toName4.Text = "";
            toPar1.Text = "";
            toPar2.Text = "";
            toPar3.Text = "";
            toPar4.Text = "";
            chkPro1.Checked = false;
            chkPro2.Checked = false;
            chkPro3.Checked = false;
            chkPro4.Checked = false;
            tLoopVol.Text = "";
            tMaxVol.Text = "";
            tInjVol.Text = "";
            tMaxInj.Text = "";
            tDevice1.Text = "";
            tDevice2.Text = "";
            tInstrumentTypes.SelectedIndex = 0;
            Propertytab.SelectedIndex = 0;
            // Must follow the actchannel assignment, because it reads
            // configuration_files[actchannel] and makes that file's backup.
            LoadParameters();
            ChannelTab.SelectTab(0);


            // Creates the documentation editor for the newly opened file and shows its panel as an
            // extra property tab with icon 4.
            Dokumentation = new Doku(configuration_files[actchannel]);
            Dokumentation.Owner = this;
            DocPage = new TabPage();
            DocPage.Controls.Add(Dokumentation.DocPanel);
            DocPage.Text = GetResourceString("DocHead");
            DocPage.ImageIndex = 4;
            Propertytab.TabPages.Add(DocPage);
            tbWizzard.Enabled = true;
            tsChangePic.Enabled = true;
        }

        /// <summary>
        /// Runs before the channel tab changes. If the panel was edited, its values go to slot
        /// lastchannel - 1, the channel being left, before the new tab's Paint refills the panel.
        /// </summary>
        private void Onselect(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
        {
            if (StoreFlag == true)
                StoreProperties(lastchannel - 1, true);
        }

        /// <summary>
        /// Paint handler of every channel and DAD tab. It moves the matching shared panel into the
        /// painting tab. On a real channel switch it saves the URL of the group being left straight
        /// to the file, loads the new group's URL, and fills the channel fields from the arrays or,
        /// the first time, from the file.
        /// </summary>
        private void OnChangeTab(object sender, EventArgs e)
        {
            StringBuilder TmpX = new StringBuilder("", 256);
            int length, ChannelIndex;
            string s;
            TabControl TS;
            string SMulEntr;
            decimal iMulEntr;

            // The DAD tab only needs pDad moved in; its fields were filled by LoadParameters.
            if ((sender as TabPage).Name == "DADTab")
            {
                pDad.Location = new Point(0, 0);
                (sender as TabPage).Controls.Add(pDad);
                pDad.Visible = true;
            }
            else
            {
                pADC.Location = new Point(0, 0);
                (sender as TabPage).Controls.Add(pADC);
                pADC.Visible = true;

                // The channel shown is taken from the parent control's selected index, not from
                // which page is painting.
                TS = (sender as TabPage).Parent as TabControl;
                ChannelIndex = TS.SelectedIndex + 1;
                // Work is done only on a real channel switch. Repeated paints of the same tab stop
                // here.
                if (lastchannel != ChannelIndex)
                {
                    // Before switching, the URL of the group being left is written to the file
                    // immediately: channels 1–2 use URL1, channels 3–4 use URL2.
                    if (lastchannel > 0)
                    {
                        if (lastchannel > 2)
                        {
                            s = "URL2";
                        }
                        else
                        {
                            s = "URL1";
                        }
                        if (cbEther.Checked == true && tUrl.TextLength > 0)
                        {
                            WritePrivateProfileStringA("Net", s, tUrl.Text.Trim(), configuration_files[actchannel]);
                        }
                        else
                        {
                            DeletePrivateProfileStringA("Net", s, configuration_files[actchannel]);
                        }
                    }
                    lastchannel = ChannelIndex;

                    // Loads the URL of the new group. The box is editable only on channel 1 or 3,
                    // the first channel of each pair, so each URL is edited from one place.
                    if ((lastchannel == 1) || (lastchannel == 2))
                    {

                        length = GetPrivateProfileStringA("Net", "URL1", "", TmpX, 256, configuration_files[actchannel]);
                        if (ChannelIndex == 1)
                            gbNet.Enabled = true;
                        else
                            gbNet.Enabled = false;
                        if (length > 0)
                        {
                            cbEther.Checked = true;
                            tUrl.Text = TmpX.ToString();
                        }
                        else
                        {
                            cbEther.Checked = false;
                            tUrl.Text = "";
                        }
                    }
                    else
                    {
                        length = GetPrivateProfileStringA("Net", "URL2", "", TmpX, 256, configuration_files[actchannel]);
                        if (ChannelIndex == 3)
                            gbNet.Enabled = true;
                        else
                            gbNet.Enabled = false;
                        if (length > 0)
                        {
                            cbEther.Checked = true;
                            tUrl.Text = TmpX.ToString();
                        }
                        else
                        {
                            cbEther.Checked = false;
                            tUrl.Text = "";
                        }
                    }
                    // Channels already seen are refilled from the arrays. Otherwise their values
                    // come from the file and are then committed and marked loaded.
                    if (bloaded[ChannelIndex - 1] == true)
                    {
                        nudChannel.Value = iChannelNo[ChannelIndex - 1];
                        tChannelName.Text = szChannelName[ChannelIndex - 1];
                        tDimension.Text = szChannelDimension[ChannelIndex - 1];
                        tOffset.Text = szChannelOffset[ChannelIndex - 1];
                        tFactor.Text = szChannelFactor[ChannelIndex - 1];
                    }
                    else
                    {
                        SMulEntr = "Channel" + ChannelIndex.ToString();
                        length = GetPrivateProfileStringA("ADC", SMulEntr, "", TmpX, 256, configuration_files[actchannel]);
                        if (length > 0)
                        {
                            iMulEntr = Convert.ToDecimal(TmpX.ToString());
                            // Clamped into nudChannel's 1..4 range, so Channel3=7 shows 4, because
                            // an out-of-range Value would throw.
                            if (iMulEntr < 1)
                                iMulEntr = 1;
                            if (iMulEntr > 4)
                                iMulEntr = 4;
                            nudChannel.Value = iMulEntr;
                        }
                        else
                        {
                            nudChannel.Value = iChannelNo[ChannelIndex - 1];
                        }
                        s = "Name" + ChannelIndex.ToString();
                        // A missing NameN falls back to the ChannelN key text itself, for example
                        // "Channel3".
                        length = GetPrivateProfileStringA("ADC", s, SMulEntr, TmpX, 256, configuration_files[actchannel]);
                        tChannelName.Text = TmpX.ToString();

                        s = "Dimension" + ChannelIndex.ToString();
                        length = GetPrivateProfileStringA("ADC", s, "mV", TmpX, 256, configuration_files[actchannel]);
                        tDimension.Text = TmpX.ToString();

                        s = "Offset" + ChannelIndex.ToString();
                        length = GetPrivateProfileStringA("ADC", s, "0.0000", TmpX, 256, configuration_files[actchannel]);
                        tOffset.Text = TmpX.ToString();

                        s = "Factor" + ChannelIndex.ToString();
                        length = GetPrivateProfileStringA("ADC", s, "1.000", TmpX, 256, configuration_files[actchannel]);
                        tFactor.Text = TmpX.ToString();
                        bloaded[ChannelIndex - 1] = true;
                        StoreProperties(ChannelIndex - 1, true);
                    }
                }
            }
        }

        /// <summary>
        /// Handles a device tab switch. It moves the shared address and option groups into the new
        /// tab and fills them from that device's arrays, or on first visit from its file section.
        /// It then commits the shown values back to the same slot.
        /// </summary>
        private void OnChangeInsTab(object sender, System.EventArgs e)
        {
            StringBuilder TmpS = new StringBuilder("", 256);
            int length;
            int index = (sender as TabControl).SelectedIndex;
            lastdevice = index;
            (sender as TabControl).SelectedTab.Controls.Add(gAdressing);
            (sender as TabControl).SelectedTab.Controls.Add(gOpt);

            // A loaded device is shown from memory. The try skips stored port or address values
            // that fall outside the controls' ranges.
            if (bInsloaded[index] == true)
            {
                try
                {
                    nudPort.Value = iRSPort[index];
                    nudAdr.Value = iMultAdr[index];
                }
                catch { }
                tDllName.Text = szMultComDll[index];
                toName1.Text = szOpName[index, 0];
                toPar1.Text = szOptPar[index, 0];
                chkPro1.Checked = bProgrammable[index, 0];
                toName2.Text = szOpName[index, 1];
                toPar2.Text = szOptPar[index, 1];
                chkPro2.Checked = bProgrammable[index, 1];
                toName3.Text = szOpName[index, 2];
                toPar3.Text = szOptPar[index, 2];
                chkPro3.Checked = bProgrammable[index, 2];
                toName4.Text = szOpName[index, 3];
                toPar4.Text = szOptPar[index, 3];
                chkPro4.Checked = bProgrammable[index, 3];
                cUseNet.Checked = (iUseNet[index] > 0) ? true : false;

            }
            else
            {
                // Maps the tab index to a section name in tab order: 0 Pump, 1 Sampler, 2
                // Detector, 3 Aux1, 4 Aux2.
                string s = "";
                switch (index)
                {
                    case 0:
                        s = "Pump";
                        break;
                    case 1:
                        s = "Sampler";
                        break;
                    case 2:
                        s = "Detector";
                        break;
                    case 3:
                        s = "Aux1";
                        break;
                    case 4:
                        s = "Aux2";
                        break;

                }
                length = GetPrivateProfileStringA(s, "Port", "", TmpS, 256, configuration_files[actchannel]);
                // Without a Port the device shows port 0, which OnNudChange turns into the
                // deactivated label.
                if (length > 0)
                {
                    nudPort.Value = Convert.ToDecimal(TmpS.ToString());

                    GetPrivateProfileStringA(s, "Net", "0", TmpS, 256, configuration_files[actchannel]);
                    iUseNet[index] = Convert.ToInt32(TmpS.ToString());
                    cUseNet.Checked = (iUseNet[index] > 0) ? true : false;


                    GetPrivateProfileStringA(s, "Adr", "1", TmpS, 256, configuration_files[actchannel]);
                    // An Adr of "0" is skipped because nudAdr's minimum is 1.
                    if (TmpS.ToString() != "0")
                    {
                        nudAdr.Value = Convert.ToDecimal(TmpS.ToString());
                    }

                    GetPrivateProfileStringA(s, "DLL", "", TmpS, 256, configuration_files[actchannel]);
                    tDllName.Text = TmpS.ToString();

                    GetPrivateProfileStringA(s, "OPar1", "", TmpS, 256, configuration_files[actchannel]);
                    toName1.Text = TmpS.ToString();

                    GetPrivateProfileStringA(s, TmpS.ToString(), "", TmpS, 256, configuration_files[actchannel]);
                    toPar1.Text = TmpS.ToString();

                    GetPrivateProfileStringA(s, "Programmable1", "", TmpS, 256, configuration_files[actchannel]);
                    if ((TmpS.ToString() == toName1.Text.ToString()) && (TmpS.ToString() != ""))
                        chkPro1.Checked = true;
                    else
                        chkPro1.Checked = false;

                    GetPrivateProfileStringA(s, "OPar2", "", TmpS, 256, configuration_files[actchannel]);
                    toName2.Text = TmpS.ToString();

                    GetPrivateProfileStringA(s, TmpS.ToString(), "", TmpS, 256, configuration_files[actchannel]);
                    toPar2.Text = TmpS.ToString();

                    GetPrivateProfileStringA(s, "Programmable2", "", TmpS, 256, configuration_files[actchannel]);
                    if ((TmpS.ToString() == toName2.Text.ToString()) && (TmpS.ToString() != ""))
                        chkPro2.Checked = true;
                    else
                        chkPro2.Checked = false;


                    GetPrivateProfileStringA(s, "OPar3", "", TmpS, 256, configuration_files[actchannel]);
                    toName3.Text = TmpS.ToString();

                    GetPrivateProfileStringA(s, TmpS.ToString(), "", TmpS, 256, configuration_files[actchannel]);
                    toPar3.Text = TmpS.ToString();

                    GetPrivateProfileStringA(s, "Programmable3", "", TmpS, 256, configuration_files[actchannel]);
                    if ((TmpS.ToString() == toName3.Text.ToString()) && (TmpS.ToString() != ""))
                        chkPro3.Checked = true;
                    else
                        chkPro3.Checked = false;


                    GetPrivateProfileStringA(s, "OPar4", "", TmpS, 256, configuration_files[actchannel]);
                    toName4.Text = TmpS.ToString();

                    GetPrivateProfileStringA(s, TmpS.ToString(), "", TmpS, 256, configuration_files[actchannel]);
                    toPar4.Text = TmpS.ToString();

                    GetPrivateProfileStringA(s, "Programmable4", "", TmpS, 256, configuration_files[actchannel]);
                    if ((TmpS.ToString() == toName4.Text.ToString()) && (TmpS.ToString() != ""))
                        chkPro4.Checked = true;
                    else
                        chkPro4.Checked = false;

                    bInsloaded[index] = true;
                }
                else
                {
                    nudPort.Value = 0;
                }
            }
            // Commits the shown values into this device's slot, so the arrays match the panel even
            // right after a file read.
            StoreProperties(index, false);
        }

        /// <summary>
        /// Commits the panel to the selected channel slot when edits are pending.
        /// </summary>
        private void OnLeave(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
        {
            int Index = (sender as TabControl).SelectedIndex;
            if ((Index >= 0) && (StoreFlag))
            {
                StoreProperties(Index, true);
            }
        }

        /// <summary>
        /// Toolbar and menu save for the open instrument. It relies on actchannel and Dokumentation
        /// being set by an earlier button click.
        /// </summary>
        private void OnSave(object sender, System.EventArgs e)
        {
            SaveSettings(actchannel);
        }

        /// <summary>
        /// Shared change handler for nearly every field. bSaveFlag drives the unsaved-changes
        /// prompts, and StoreFlag tells Onselect and OnLeave that the panel must be committed.
        /// </summary>
        private void OnTextChange(object sender, System.EventArgs e)
        {
            bSaveFlag = true;
            StoreFlag = true;
        }

        /// <summary>
        /// Commits the shown channel whenever the form or the channel control loses focus. The
        /// range check keeps the index within the four-slot arrays.
        /// </summary>
        private void OnLostFocus(object sender, System.EventArgs e)
        {
            int Index = ChannelTab.SelectedIndex;
            if ((Index >= 0) && (Index < iChannelNo.Length))
                StoreProperties(Index, true);
        }

        /// <summary>
        /// Discards unsaved edits: the backup is copied over the file and everything is reloaded as
        /// on a button click, with all loaded flags reset so values come from the file. Errors in
        /// copying or loading are swallowed, leaving the form as far as it got.
        /// </summary>
        private void tbReload_Click(object sender, System.EventArgs e)
        {
            try
            {
                try
                {
                    File.Delete(configuration_files[actchannel]);
                    File.Copy(szConfigBackup, configuration_files[actchannel], true);
                }
                catch { }
                if (Dokumentation != null)
                {
                    Propertytab.TabPages.Remove(DocPage);
                    Dokumentation.Dispose();
                }

                for (int i = 0; i < 4; i++)
                    bloaded[i] = false;
                for (int i = 0; i < 5; i++)
                    bInsloaded[i] = false;
                // LoadParameters takes a new backup from the restored file, so a second reload
                // returns to the same state.
                LoadParameters();
                ChannelTab.SelectTab(0);
                Dokumentation = new Doku(configuration_files[actchannel]);
                Dokumentation.Owner = this;
                DocPage = new TabPage();
                DocPage.Controls.Add(Dokumentation.DocPanel);
                DocPage.Text = GetResourceString("DocHead");
                DocPage.ImageIndex = 4;
                Propertytab.TabPages.Add(DocPage);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Lets the user pick a picture for a new instrument. The image is saved under its file
        /// name into the System folder, where InitMyComponent looks for pictures, and szPicture
        /// keeps only that name for CreateInstrument.
        /// </summary>
        private void bLoadPicture_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog OnOpen = new OpenFileDialog();
            OnOpen.InitialDirectory = "c:\\";
            OnOpen.Filter = "Image Files(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF";
            OnOpen.FilterIndex = 2;
            OnOpen.RestoreDirectory = true;

            if (OnOpen.ShowDialog() == DialogResult.OK)
            {
                char[] DelChar = new char[2];
                DelChar[0] = Convert.ToChar(92); // 92 = "\"
                DelChar[1] = Convert.ToChar(0);
                szPicture = OnOpen.FileName.ToString();
                Bitmap Z = new Bitmap(szPicture);
                szPicture = Path.GetFileName(szPicture);
                lPicture.Text = szPicture.ToString();
                // The picture path written to the file is relative to System, so the copy saved
                // here is what InitMyComponent later loads.
                Z.Save(Application.StartupPath + "\\System\\" + szPicture);
                pInsCreate.Image = Z;
            }
        }

        /// <summary>
        /// Shows the create panel above the tabs; CreateInstrument hides it again.
        /// </summary>
        private void bCreate_Click(object sender, System.EventArgs e)
        {
            pCreate.Visible = true;
            pCreate.BringToFront();
        }

        /// <summary>
        /// Also raised by clicking the preview picture. An empty name is refused; otherwise the
        /// instrument is created with szPicture as set by the last picture choice.
        /// </summary>
        private void lCrea_Click(object sender, System.EventArgs e)
        {
            if (tNew.Text.ToString() == "")
                MessageBox.Show(GetResourceString("NoName"), GetResourceString("CantCreate"),
                                         MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                CreateInstrument(tNew.Text.ToString(), szPicture);
        }

        /// <summary>
        /// Adds a channel tab. When the last tab is the DAD tab, n = 1 puts the new channel before
        /// it. Example: tabs [Channel1, DAD] with LastIndex 2 give slot 1, channel number 2, a tab
        /// inserted at position 1, and LastIndex 3.
        /// </summary>
        private void bAdd_Click(object sender, System.EventArgs e)
        {
            int n = 0;
            if (ChannelTab.TabPages[LastIndex - 1].Name == "DADTab")
                n = 1;
            // At most four channels: when the target slot would be 4, nothing is added.
            if (LastIndex - n >= iChannelNo.Length)
                return;

            iChannelNo[LastIndex - n] = LastIndex + 1 - n;
            szChannelName[LastIndex - n] = GetResourceString("Channel") + iChannelNo[LastIndex - n].ToString();
            szChannelFactor[LastIndex - n] = "1.000";
            szChannelOffset[LastIndex - n] = "0.000";
            if (LastIndex > 0)
            {
                try
                {
                    // The new channel copies the previous channel's dimension. The catch covers a
                    // previous slot that does not exist.
                    szChannelDimension[LastIndex - n] = szChannelDimension[LastIndex - 1 - n];
                }
                catch { }
            }

            showChannelTab(LastIndex - n);
            LastIndex++;
        }

        /// <summary>
        /// Removes the last non-DAD tab, scanning from the end. Example: tabs [Channel1, Channel2,
        /// DAD] with LastIndex 3: position 2 is the DAD tab and is skipped, so Channel2 at position
        /// 1 is removed.
        /// </summary>
        private void bRemove_Click(object sender, System.EventArgs e)
        {
            int k;
            if (ChannelTab.TabCount > 1)
            {
                for (k = LastIndex - 1; k > -1; k--)
                {
                    if (ChannelTab.TabPages[k].Name != "DADTab")
                    {
                        ChannelTab.TabPages.Remove(ChannelTab.TabPages[k]);
                        // Number 0 makes SaveSettings write an empty ChannelN for this slot. The
                        // tab position equals the channel slot because the DAD tab is always last.
                        iChannelNo[k] = 0;
                        LastIndex--;
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Picks the data directory. The ShowDialog result is not checked; whatever SelectedPath
        /// holds afterwards is copied back into tDefDir.
        /// </summary>
        private void bSelDir_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog FBrowser = new FolderBrowserDialog();
            FBrowser.SelectedPath = tDefDir.Text.ToString();
            FBrowser.RootFolder = Environment.SpecialFolder.Desktop;
            FBrowser.ShowDialog();
            tDefDir.Text = FBrowser.SelectedPath.ToString();
        }

        /// <summary>
        /// Commits the device being left, before OnChangeInsTab refills the shared groups for the
        /// new one.
        /// </summary>
        private void beforInstTabIndexChage(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
        {
            StoreProperties(lastdevice, false);
        }

        /// <summary>
        /// Application.Exit raises FormClosing, so onExit still prompts for unsaved changes.
        /// </summary>
        private void OnExit(object sender, System.EventArgs e)
        {

            Application.Exit();
        }
        /// <summary>
        /// Before the form closes, unsaved edits are saved or undone from the backup, and the
        /// backup is then deleted. This handler never cancels the closing.
        /// </summary>
        private void onExit(object sender, FormClosingEventArgs e)
        {
            if (bSaveFlag == true)
            {
                if (MessageBox.Show(GetResourceString("iChange"), GetResourceString("Terminate"),
                  MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    SaveSettings(actchannel);
                else
                    File.Copy(szConfigBackup, configuration_files[actchannel], true);
            }
            if (szConfigBackup != null)
                File.Delete(szConfigBackup);
        }


        /// <summary>
        /// Opens the device wizard for the open instrument and passes this form to it. Without an
        /// instrument a warning is shown; any exception while creating or showing the wizard shows
        /// a different warning.
        /// </summary>
        private void tbWizzard_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (actchannel == -1)
                    MessageBox.Show(GetResourceString("LoadInst"), GetResourceString("Wiz"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                {
                    DeviceWizard frmInit = new DeviceWizard();
                    frmInit.SetParent(this);
                    frmInit.Show();
                }
            }
            catch
            {
                MessageBox.Show(GetResourceString("CreatInst"), GetResourceString("Wiz"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Port changes mark the instrument dirty and toggle the deactivated label: a port of 0
        /// shows it, any other value hides it.
        /// </summary>
        private void OnNudChange(object sender, System.EventArgs e)
        {
            OnTextChange(sender, e);
            if (nudPort.Value == 0)
                lDeaktivated.Visible = true;
            else
                lDeaktivated.Visible = false;
            // Marks the device shown as loaded, so its arrays are used instead of the file when
            // its tab is revisited.
            bInsloaded[lastdevice] = true;

        }

        private void label48_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Removes the last tab, where showDadTab and bAdd_Click keep the DAD tab. The Diodes key
        /// is deleted from the file at once rather than on save, and SaveSettings skips the DAD
        /// section from now on. A reload restores the key from the backup.
        /// </summary>
        private void bRemDAD_Click(object sender, System.EventArgs e)
        {
            ChannelTab.TabPages.Remove(ChannelTab.TabPages[ChannelTab.TabCount - 1]);
            DeletePrivateProfileStringA("DAD", "Diodes", configuration_files[actchannel]);
            LastIndex--;
            bDad = false;
        }

        /// <summary>
        /// The create label is shown only once a name has been typed.
        /// </summary>
        private void tNew_TextChanged(object sender, System.EventArgs e)
        {
            lCrea.Visible = (tNew.Text.Length > 0) ? true : false;
        }


        private void bAdvanced_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// A URL change marks the instrument dirty and enables the network checkbox only while a
        /// URL is present.
        /// </summary>
        private void tUrl_TextChanged(object sender, System.EventArgs e)
        {
            OnTextChange(sender, e);
            cUseNet.Enabled = (tUrl.TextLength > 0) ? true : false;
        }

        /// <summary>
        /// Opens the advanced settings dialog modally on the open file, or reports that no
        /// instrument is selected.
        /// </summary>
        private void sdvancedSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (actchannel > -1)
            {
                frmAdv AS = new frmAdv(configuration_files[actchannel]);

                AS.ShowDialog(this);
            }
            else
                MessageBox.Show(GetResourceString("SelInst"), GetResourceString("AdvancedSettings"), MessageBoxButtons.OK, MessageBoxIcon.Error);


        }
        #endregion

        #region Visualization-Stuff
        /// <summary>
        /// Stores the full path of the chosen .vis file; SaveSettings writes it unchanged.
        /// </summary>
        private void bVizOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = GetResourceString("VizFileOpenDlg")+" (*.vis)|*.vis";
            dlg.InitialDirectory = Application.StartupPath.ToString() + "\\System";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                tVisu.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// Tooltip for the visualization open button, taken from the same resource string as the
        /// dialog filter.
        /// </summary>
        private void ShowTip(object sender, EventArgs e)
        {
            toolTipT.SetToolTip(sender as Button, GetResourceString("VizFileOpenDlg"));
        }
        /// <summary>
        /// Tooltip of the visualization box shows its full text, which may be longer than the box.
        /// </summary>
        private void showTT(object sender, EventArgs e)
        {
            toolTipT.SetToolTip(sender as TextBox, tVisu.Text.ToString());
        }
        #endregion

        private void tDefDir_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Shows the about box modelessly.
        /// </summary>
        private void aboutChromStarConfigurationToolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox aboutForm = new AboutBox();
            aboutForm.Show();
        }

        /// <summary>
        /// Fits image i inside size s while keeping its aspect ratio, and centres it on a new
        /// bitmap of exactly size s. A null image returns null.
        /// </summary>
        private Bitmap GetScaledInstrumentImage(Image i, Size s)
        {
            if (i != null)
            {
                try
                {
                    int origWidth = (s.Width);
                    // Scales the height to the target width; the two factors of 100 cancel out. A
                    // 200x100 image fitted to 84x84 gives 84x42, drawn at (0,21).
                    int origHeight = (int)(((float)(100 * origWidth) / (float)i.Width) * (float)i.Height / 100.0);
                    // If the image would be too tall, it is fitted by height instead: a 100x200
                    // image gives 42x84, drawn at (21,0).
                    if (origHeight >= s.Height)
                    {
                        origHeight = (s.Height);
                        origWidth = (int)(((float)(100 * origHeight) / (float)i.Height) * (float)i.Width / 100.0);
                    }

                    Bitmap b = new Bitmap(s.Width, s.Height);
                    Graphics g = Graphics.FromImage(b);
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.DrawImage(i, new Rectangle((s.Width / 2) - origWidth / 2, (s.Height / 2) - origHeight / 2, origWidth, origHeight));
                    return b;
                }
                catch (Exception)
                {
                    // Any drawing failure returns null, leaving the button without an image.
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Changes the open instrument's picture. A picked image is copied into System and written
        /// as [View] Image; cancelling the dialog removes that key. Either way the picker is
        /// rebuilt so the button shows the result.
        /// </summary>
        private void tsChangePic_Click(object sender, EventArgs e)
        {
            if (actchannel == -1)
            {
                MessageBox.Show(GetResourceString("LoadInst"), GetResourceString("Pic"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                OpenFileDialog OnOpen = new OpenFileDialog();
                OnOpen.InitialDirectory = "c:\\";
                OnOpen.Filter = "Image Files(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF";
                OnOpen.FilterIndex = 2;
                OnOpen.RestoreDirectory = true;

                if (OnOpen.ShowDialog() == DialogResult.OK)
                {
                    char[] DelChar = new char[2];
                    DelChar[0] = Convert.ToChar(92); // 92 = "\"
                    DelChar[1] = Convert.ToChar(0);
                    szPicture = OnOpen.FileName.ToString();
                    Bitmap Z = new Bitmap(szPicture);
                    szPicture = Path.GetFileName(szPicture);
                    Z.Save(Application.StartupPath + "\\System\\" + szPicture);
                    WritePrivateProfileStringA("View", "Image", szPicture, configuration_files[actchannel]);
                }
                else
                {
                    try
                    {
                        DeletePrivateProfileStringA("View", "Image", configuration_files[actchannel]);
                    }
                    catch { }
                }

                // actchannel stays valid through the rebuild, because no file was added and
                // configuration_files keeps its order.
                while (ExInstLayout.Controls.Count > 0)
                {
                    ExInstLayout.Controls.Remove(ExInstLayout.Controls[0] as Button);
                }
                InitMyComponent();
            }
        }
    }

}
