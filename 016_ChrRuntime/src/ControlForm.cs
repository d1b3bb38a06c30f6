/*
 * Provides the control window for a pump, valves, switchable events, an autosampler and a
 * detector, and shows their state either in a loaded visualization control or, without one, in
 * plain labels. The constructor builds the display and subscribes to the plug-in controller, and
 * StartDeviceControling must be called afterwards because it creates HPLCControl and ErrorForm,
 * which almost every handler uses. A 1.5-second timer asks for pump status, and the answers come
 * back through OnDeviceAnwser. There they are stored in LastPumpStatus, passed to subscribers and
 * posted to the UI thread with BeginInvoke. Initialization counts as finished only when both the
 * standard devices and the plug-in devices report ready. Every sent command, answer and error is
 * echoed into per-device text tabs, and those tabs are written to disk after errors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using ChrRemote;

namespace ChrRuntime
{
  //####################################################################
public class ControlForm : System.Windows.Forms.Form
  {
    //################################################################################
    public delegate void AddStringToAuditTrail (string  s);
    /// <summary>
    /// Set from the constructor argument. AddAuditTrailString checks it for null, but PumpStart,
    /// PumpStop, OnDeviceError and SolventAuditEntry call it directly, so those paths need a
    /// non-null delegate.
    /// </summary>
    AddStringToAuditTrail NewAuditTrailEntry = null;
    private System.ComponentModel.IContainer components = null;
    private ToolStrip ControltoolStrip;
    private Label SolvALabel;
    private Label SolvBLabel;
    private Label SolvCLabel;
    private Label SolvDLabel;
    private GroupBox SolventsGroupBox;
    private Label runtimeLabel;
    private Label pressureLabel;
    private Label flowLabel;
    private ToolStripButton toolStripPStop;
    private StatusStrip ControlStatus;
    private ToolStripStatusLabel DeviceStatusLabel;
    private ToolStripProgressBar InitStatus;
    private ToolStripSplitButton DisplayCommandList;
    private ToolStripMenuItem ShowAnswers;
    private ToolStripMenuItem ShowAsCommands;
    private ToolStripButton toolStripFullA;
    private ToolStripButton toolStripFullB;
    private ToolStripButton toolStripFullC;
    private ToolStripButton toolStripFullD;
    private ToolStripButton toolStripSolventComp;
    private ToolStripLabel toolStripSeparator1;
    private ToolStripLabel toolStripSeparator2;
    private ToolStripButton toolStripFlow;
    private Panel SolvAPanel;
    private Panel SolvDPanel;
    private Panel SolvCPanel;
    private Panel SolvBPanel;
    private Panel RuntimeDisplayPanel;
    private Panel PressureDiplayPanel;
    private Panel FlowDiplayPanel;
    private Panel NoVisualizationControlsPanel;
    private ToolStripDropDownButton ZoomTSMenuItem;

    public delegate void RefreshPumpAnwser(ChrRuntime.DeviceControl.BaseDevice.PumpStatusAnwser anw);
    private ContextMenuStrip CommandBoxCM;
    private ToolStripMenuItem ClearCommandBoxTSMenuItem;
    private ToolStripMenuItem StopCommandDisplayTSMenuItem;
    private TabControl OutputChannelTC;
    private ToolStripButton StartPumpTSMenuItem;
    ////////////////////////////

    DeviceControl.DeviceControl.InitReady u;
    /// <summary>
    /// Subscribers of OnNewPumpStatusArrived. OnDeviceAnwser calls them synchronously with each new
    /// pump status, on the thread that delivered the answer, before the UI update is queued.
    /// </summary>
    RefreshPumpAnwser v;

    /// <summary>
    /// Latch for pressure alarms. It is set by the first OVER or UNDER status, so only one message
    /// box appears per episode, and any other pump state clears it again.
    /// </summary>
    bool bPressureErrorDisplayTrigger = false;
    bool bShowCommandDisplay = false;
    /// <summary>
    /// When true, the command tabs show command parameters and received raw text instead of command
    /// type names. It is toggled from the menu and stored in bit 31 of the saved form state.
    /// </summary>
    bool bUseRealCommands = false;
    /// <summary>
    /// Set instead of reporting a device error while initialization is running. InitializationReady
    /// checks it to ask the user whether to continue.
    /// </summary>
    bool bErroresWhileInit = false;
    /// <summary>
    /// While an acquisition is running, manual pump actions still go to this form's audit trail but
    /// skip the general audit trail calls.
    /// </summary>
    bool _bAcquisitionRunning = false;

    EvtaVan.ChromUser _LoggedUser = null;

    /// <summary>
    /// Most recent pump status answer. It stays null until the first PUMPASK reply; until then the
    /// plug-in queries throw and GetStatus returns null.
    /// </summary>
    DeviceControl.BaseDevice.PumpStatusAnwser LastPumpStatus = null;
    /// <summary>
    /// True from construction until InitializationReady lets it go. While it is set, the status
    /// timer does not query the pump and most device errors are only flagged in bErroresWhileInit.
    /// </summary>
    private bool bIsInitialazing = false;
    private RALRONEX.ConfigFileReader DeviceConfiguration = null;
    private DeviceControl.DeviceControl HPLCControl = null;
    private System.Windows.Forms.Timer StatusTimer;
    private System.Windows.Forms.Timer _BlinkTimer;
    private ShowDeviceError ErrorForm = null;

    /// <summary>
    /// Builds the window from the configuration and registers with the plug-in controller, but does
    /// not talk to devices yet. InitializeControlForm must run before any sizing, because its
    /// returned offset is used in every height and vertical position below.
    /// </summary>
    public ControlForm(EvtaVan.ChromUser user, RALRONEX.ConfigFileReader DeviceConfig, AddStringToAuditTrail AddAuditTrailFunc, RuntimePlugInControler PlugInControler)
    {
      this.InitializeComponent();
      this.DoubleBuffered = true;
      _bAcquisitionRunning = false;
      _LoggedUser = user;
      if(DeviceConfig.GetPump() != null)
      {
        // An isocratic pump shows only the single start button. Any other pump shows the four
        // solvent buttons, the mix button and the first separator instead.
        this.StartPumpTSMenuItem.Visible = DeviceConfig.GetPump().bIsIsocratic;
        this.toolStripFullA.Visible = !DeviceConfig.GetPump().bIsIsocratic;
        this.toolStripFullB.Visible = !DeviceConfig.GetPump().bIsIsocratic;
        this.toolStripFullC.Visible = !DeviceConfig.GetPump().bIsIsocratic;
        this.toolStripFullD.Visible = !DeviceConfig.GetPump().bIsIsocratic;
        this.toolStripSolventComp.Visible = !DeviceConfig.GetPump().bIsIsocratic;
        this.toolStripSeparator1.Visible = !DeviceConfig.GetPump().bIsIsocratic;
      }
      _Outputs = new Dictionary<object, System.Windows.Forms.RichTextBox>();
      this.DeviceConfiguration = DeviceConfig;
      _PlugInControler = PlugInControler;
      // The visualization handlers wired here repost their work with BeginInvoke before touching
      // controls, so they can be raised from any thread. The pump queries answer directly from
      // LastPumpStatus.
      _PlugInControler.OnDeviceInitFinished += new ChrPlug.RuntimePlugIn.DeviceInitFinished(PlugInControler_OnDeviceInitFinished);
      _PlugInControler.OnUpdateVisualization += new ChrPlug.RuntimePlugIn.UpdateVisualization(PlugInControler_OnUpdateVisualization);
      _PlugInControler.OnUpdateVisualizationPump += new ChrPlug.RuntimePlugIn.UpdateVisualizationPump(PlugInControler_OnUpdateVisualizationPump);
      _PlugInControler.OnUpdateVisualizationValve += new ChrPlug.RuntimePlugIn.UpdateVisualizationValve(PlugInControler_OnUpdateVisualizationValve);
      _PlugInControler.OnPumpInformation += new ChrPlug.RuntimePlugIn.PumpInformation(PlugInControler_OnPumpInformation);
      _PlugInControler.OnIsPumpRunning += new ChrPlug.RuntimePlugIn.IsPumpRunning(PlugInControler_OnIsPumpRunning);
      _PlugInControler.OnUpdateVisualizationBottle += new ChrPlug.RuntimePlugIn.UpdateVisualizationBottle(PlugInControler_OnUpdateVisualizationBottle);
      _PlugInControler.OnSwitchValve += new ChrPlug.RuntimePlugIn.SwitchValve(PlugInControler_OnSwitchValue);

      // Number of pixels the plug-in reserves. It pushes the label panel and the tab control down,
      // enlarges the window, and enters CalculateControlSize and DoLayout.
      _nPositionSizeOffset = _PlugInControler.InitializeControlForm(this);

      // The error indicator is created here but added to the status strip only by
      // ShowErrorStatusStrip, when the first error is reported.
      _ErrorStatusLBL = new ToolStripStatusLabel();
      _ErrorStatusLBL.Click += new EventHandler(OnShowDeviceError);
      _ErrorStatusLBL.MouseEnter += new EventHandler(OnErrorStatusMouseEnter);
      _ErrorStatusLBL.MouseLeave += new EventHandler(OnErrorStatusMouseLeave);

      // The error icon is drawn once into a fixed 16×16 bitmap. Blinking then only swaps between
      // this bitmap and no image.
      _ErrorStatusImage = new System.Drawing.Bitmap(16, 16);
      Graphics g = Graphics.FromImage(_ErrorStatusImage);
      g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
      g.DrawImage(ChrRuntime.Properties.Resources.error, 0, 0, 16, 16);
      _ErrorStatusLBL.Image = _ErrorStatusImage;

      // The bold and normal fonts are swapped on mouse enter and leave to show that the label can
      // be clicked.
      _StatusHoverFont = new Font(_ErrorStatusLBL.Font.FontFamily, _ErrorStatusLBL.Font.Size, FontStyle.Bold);
      _StatusStdFont = _ErrorStatusLBL.Font;

      // Toggles the icon once per second. ShowErrorStatusStrip starts it; opening the error
      // window, or the error count dropping to zero, stops it.
      _BlinkTimer = new System.Windows.Forms.Timer();
      _BlinkTimer.Interval = 1000;
      _BlinkTimer.Tick += new EventHandler(OnBlinkTimerTicked);

      bIsInitialazing = true;
      bShowCommandDisplay = false;
      bUseRealCommands = false;
      bErroresWhileInit = false;
      _bStandartDeviceInitReady = false;
      bPressureErrorDisplayTrigger = false;
      // With no plug-in device controller there is nothing to wait for, so plug-in readiness is
      // preset and initialization completes on the standard devices alone.
      _bPlugInDevicesReady = !_PlugInControler.DeviceControlerOnBoard;
      // Polling starts right away. StausRequest leaves the pump alone until bIsInitialazing is
      // cleared, but it still samples the injector input.
      StatusTimer = new System.Windows.Forms.Timer();
      StatusTimer.Interval = 1500;
      StatusTimer.Tick += new EventHandler(StausRequest);
      StatusTimer.Start();

      DeviceStatusLabel.Text = ResourceControl.GetString("InitStausInit");

      LastPumpStatus = null;
      NewAuditTrailEntry = AddAuditTrailFunc;
      _CurrentInjectorStatus = InjectorStatus.Load;

      string sVisualizationFile = null;
      try
      {
        // The configured file is used if it exists. Otherwise a file with the same name is tried
        // in the System folder below the application directory, and if that is missing too, the
        // user is warned and the form runs without visualization.
        if (DeviceConfig.GetVisualization() != null && DeviceConfig.GetVisualization().File != null)
        {
          if (System.IO.File.Exists(DeviceConfig.GetVisualization().File))
              sVisualizationFile = DeviceConfig.GetVisualization().File;
          else
          {
            if (System.IO.File.Exists(Application.StartupPath + "\\System\\" + System.IO.Path.GetFileName(DeviceConfig.GetVisualization().File)))
                sVisualizationFile = Application.StartupPath + "\\System\\" + System.IO.Path.GetFileName(DeviceConfig.GetVisualization().File);
            else
            {
                sVisualizationFile = null;
                MessageBox.Show(this, ResourceControl.GetString("VisualizationNotExistsPart1") + DeviceConfig.GetVisualization().File + ResourceControl.GetString("VisualizationNotExistsPart2"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
          }
        }
      }
      catch (Exception)
      {
        // Any exception during the lookup leaves the form without visualization.
        sVisualizationFile = null;
      }

      if (sVisualizationFile != null)
      {
        try
        {
          _Visualization = new Visualization.RuntimeVisualization();
          _Visualization.OnValvePositionChanged += new Visualization.Valve.PositionChange(_Visualization_OnValvePositionChanged);
          _Visualization.OnEventChanged += new Visualization.EventValve.EventChange(_Visualization_OnEventChanged);
          _Visualization.LoadVisualization(sVisualizationFile);
          this.Controls.Add(_Visualization);

          // With a visualization the window becomes resizable and is sized around it. The zoom
          // menu and the event box need _Visualization, so they are set up only on this path.
          this.FormBorderStyle = FormBorderStyle.Sizable;
          CalculateControlSize();
          DoLayout();
          FillZoomToolStripItem();
          InitializeVisualizationEventBox();
        }
        catch (Exception error)
        {
          // Any loading failure discards the visualization, so `_Visualization == null` below
          // selects the label-based display.
          _Visualization.Dispose();
          _Visualization = null;
          MessageBox.Show(this, "Visualization can not be loaded: " + error.Message, ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      // Label display: the zoom button is removed and ControlLabel instances are docked into the
      // designer panels. ShowPumpStatus writes to these labels only when there is no
      // visualization.
      if (_Visualization == null)
      {
        ControltoolStrip.Items.Remove(ZoomTSMenuItem);

        SolvA = new ControlLabel();
        SolvB = new ControlLabel();
        SolvC = new ControlLabel();
        SolvD = new ControlLabel();
        RuntimeDisplay = new ControlLabel();
        PressureDisplay = new ControlLabel();
        FlowDisplay = new ControlLabel();

        SolvA.Dock = DockStyle.Fill;
        SolvB.Dock = DockStyle.Fill;
        SolvC.Dock = DockStyle.Fill;
        SolvD.Dock = DockStyle.Fill;
        RuntimeDisplay.Dock = DockStyle.Fill;
        PressureDisplay.Dock = DockStyle.Fill;
        FlowDisplay.Dock = DockStyle.Fill;

        SolvAPanel.Controls.Add(SolvA);
        SolvBPanel.Controls.Add(SolvB);
        SolvCPanel.Controls.Add(SolvC);
        SolvDPanel.Controls.Add(SolvD);
        RuntimeDisplayPanel.Controls.Add(RuntimeDisplay);
        PressureDiplayPanel.Controls.Add(PressureDisplay);
        FlowDiplayPanel.Controls.Add(FlowDisplay);

        // The plug-in offset moves the label panel and the command tabs down and grows the window
        // by the same number of pixels.
        if (_nPositionSizeOffset != 0)
        {
          NoVisualizationControlsPanel.Top += _nPositionSizeOffset;
          OutputChannelTC.Top += _nPositionSizeOffset;
          Height += _nPositionSizeOffset;
        }
      }
      else
      {
        // On this path the labels are never created, so SolvA to FlowDisplay stay null.
        NoVisualizationControlsPanel.Hide();
      }

      if (DeviceConfig.GetPump() != null)
      {
        // Starting value offered by the flow dialog. Each accepted flow replaces it.
        _fSetDialogFlow = DeviceConfig.GetPump().fValue;
      }
    }

    /// <summary>
    /// Answers the plug-in's running query with a code: 1 for FLOW, 2 for OFF, and 0 for any other
    /// state such as OVER or UNDER. It throws when no status has arrived yet.
    /// </summary>
    int PlugInControler_OnIsPumpRunning()
    {
      if (LastPumpStatus == null)
        throw new NullReferenceException("No Information available");

      if (LastPumpStatus.pump == ChrRuntime.DeviceControl.BaseDevice.PumpStatusAnwser.Pump.FLOW)
        return 1;
      else if (LastPumpStatus.pump == ChrRuntime.DeviceControl.BaseDevice.PumpStatusAnwser.Pump.OFF)
        return 2;
      else
        return 0;
    }

    void OnErrorStatusMouseLeave(object sender, EventArgs e)
    {
      _ErrorStatusLBL.Font = _StatusStdFont;
    }

    /// <summary>
    /// Called each second by the blink timer; it alternates between the stored icon and no image.
    /// </summary>
    void OnBlinkTimerTicked(object sender, EventArgs e)
    {
      if (_ErrorStatusLBL.Image != null)
        _ErrorStatusLBL.Image = null;
      else
        _ErrorStatusLBL.Image = _ErrorStatusImage;
    }

    void OnErrorStatusMouseEnter(object sender, EventArgs e)
    {
      _ErrorStatusLBL.Font = _StatusHoverFont;
    }

    /// <summary>
    /// Stopping the blinking and restoring the icon keeps the label from staying blank. ErrorForm
    /// comes from StartDeviceControling.
    /// </summary>
    void OnShowDeviceError(object sender, EventArgs e)
    {
      _BlinkTimer.Stop();
      _ErrorStatusLBL.Image = _ErrorStatusImage;
      ErrorForm.Show();
    }

    /// <summary>
    /// Errors can be reported from device callbacks, so the status strip update is queued onto the
    /// form's thread with BeginInvoke.
    /// </summary>
    void ShowErrorStatusStripInvoked()
    {
      BeginInvoke(new System.Threading.ThreadStart(ShowErrorStatusStrip));
    }

    /// <summary>
    /// Adds the label only once, then refreshes its text with the current error count and starts
    /// blinking. Exceptions are dropped.
    /// </summary>
    void ShowErrorStatusStrip()
    {
      try
      {
        if (!ControlStatus.Items.Contains(_ErrorStatusLBL))
          ControlStatus.Items.Add(_ErrorStatusLBL);
        _ErrorStatusLBL.Text = ErrorForm.ErrorCount.ToString() + ResourceControl.GetString("DeviceErrorStatus");
        _BlinkTimer.Start();
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Gives the plug-in the last known flow, pressure and four solvent percentages. It throws when
    /// no pump status has arrived yet, so callers have to handle that case.
    /// </summary>
    void PlugInControler_OnPumpInformation(out float Flow, out float Pressure, out float SolvA, out float SolvB, out float SolvC, out float SolvD)
    {
      if (LastPumpStatus == null)
        throw new NullReferenceException("No Information available");

      Flow = LastPumpStatus.value;
      Pressure = LastPumpStatus.press;
      SolvA = LastPumpStatus.solvents.SolventA;
      SolvB = LastPumpStatus.solvents.SolventB;
      SolvC = LastPumpStatus.solvents.SolventC;
      SolvD = LastPumpStatus.solvents.SolventD;
    }

    /// <summary>
    /// Reads the event box state once and shows it in the visualization. Bit i maps to event i+1
    /// for 12 events; with State = 5 (binary 101), events 1 and 3 are set on and the rest off. Each
    /// call is posted with BeginInvoke, and failures are ignored.
    /// </summary>
    void InitializeVisualizationEventBox()
    {
      try
      {
        uint State = ChrRuntime.DeviceControl.EventControl.get_boxstatus();
        uint Test = 1;
        for (int i = 0; i < 12; i++)
        {
          SetVisualizationEventDelegate d = new SetVisualizationEventDelegate(_Visualization.SetEvent);
          this.BeginInvoke(d, i + 1, (State & Test) != 0 ? true : false);
          Test = Test << 1;
        }
      }
      catch (Exception)
      { }
    }

    /// <summary>
    /// UI-thread half of the bottle update. PlugInControler_OnUpdateVisualizationBottle posts it.
    /// </summary>
    void SetVisualizationBottle(int BottleID, int Percent)
    {
      try
      {
        if (_Visualization != null)
          _Visualization.SetBottleLevel(BottleID, Percent);
      }
      catch (Exception)
      { }
    }

    /// <summary>
    /// Each PlugInControler_OnUpdate* handler wraps its matching Set or Update method in the
    /// plug-in's delegate type and posts it to the form thread. Posting errors, such as when the
    /// window handle is gone, are dropped.
    /// </summary>
    void PlugInControler_OnUpdateVisualizationBottle(int BottleID, int Percent)
    {
      try
      {
        ChrPlug.RuntimePlugIn.UpdateVisualizationBottle delivery = new ChrPlug.RuntimePlugIn.UpdateVisualizationBottle(SetVisualizationBottle);
        this.BeginInvoke(delivery, BottleID, Percent);
      }
      catch (Exception)
      {
      }
    }

    void PlugInControler_OnSwitchValue(int nValue, int nPosition)
    {
    }

    /// <summary>
    /// Posts to the visualization control's own message queue, passing the position exactly as it
    /// was received.
    /// </summary>
    void SetVisualizationValve(int ValveUD, int Position)
    {
      try
      {
        if (_Visualization != null)
          _Visualization.BeginInvoke(new ChrRuntime.DeviceControl.ValveTalker.PositionChanged(this._Visualization.SetValveValue), ValveUD, Position);
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Calls the visualization directly, without marshalling. HandleEventCallback posts this method
    /// to the form thread.
    /// </summary>
    public void SetVisualizationEvent(int nEventID, bool bState)
    {
        if(_Visualization != null)
            _Visualization.SetEvent(nEventID, bState);
    }

    /// <summary>
    /// Runs on the plug-in's thread and only queues SetVisualizationValve.
    /// </summary>
    void PlugInControler_OnUpdateVisualizationValve(int ValveUD, int Position)
    {
      try
      {
        ChrPlug.RuntimePlugIn.UpdateVisualizationValve delivery = new ChrPlug.RuntimePlugIn.UpdateVisualizationValve(SetVisualizationValve);
        this.BeginInvoke(delivery, ValveUD, Position);
      }
      catch (Exception)
      {
      }
    }

    void SetVisualizationPump(int nPump, float fPressure, float fFlow, float fRuntime, bool bRunning)
    {
      try
      {
        if (_Visualization != null)
          _Visualization.SetPumpValue(nPump, fPressure, fFlow, fRuntime, bRunning);
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Queues SetVisualizationPump with all five values unchanged.
    /// </summary>
    void PlugInControler_OnUpdateVisualizationPump(int nPump, float fPressure, float fFlow, float fRuntime, bool bRunning)
    {
      try
      {
        ChrPlug.RuntimePlugIn.UpdateVisualizationPump delivery = new ChrPlug.RuntimePlugIn.UpdateVisualizationPump(SetVisualizationPump);
        this.BeginInvoke(delivery, nPump, fPressure, fFlow, fRuntime, bRunning);
      }
      catch (Exception)
      {
      }
    }

    void UpdateVisualizationLabel(int Label, string value)
    {
      try
      {
        if (_Visualization != null)
          _Visualization.SetLalbelText(Label, value);
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Queues the label text update for the form thread.
    /// </summary>
    void PlugInControler_OnUpdateVisualization(int Label, string value)
    {
      try
      {
        ChrPlug.RuntimePlugIn.UpdateVisualization delivery = new ChrPlug.RuntimePlugIn.UpdateVisualization(UpdateVisualizationLabel);
        this.BeginInvoke(delivery, Label, value);
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Raised when the user moves a valve in the visualization. Device positions are one higher
    /// than visual ones, so visual position 0 is sent as 1. This requires HPLCControl.
    /// </summary>
    void _Visualization_OnValvePositionChanged(int nValveID, int nPosition)
    {
      HPLCControl.Valves.SetValvePosition(nValveID, nPosition + 1);
    }

    void _Visualization_OnEventChanged(int EventID, bool bState)
    {
      try
      {
        // An EventControl is built for the requested event and state with HandleEventCallback as
        // its callback, and the object is not kept. Failures are ignored.
        new DeviceControl.EventControl((short)EventID, bState ? DeviceControl.EventControl.EventStat.ON : DeviceControl.EventControl.EventStat.OFF, new DeviceControl.EventControl.EventSetCallback(this.HandleEventCallback));
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Moves the reported event state onto the form thread before the visualization is touched.
    /// </summary>
    void HandleEventCallback(int nEvent, DeviceControl.EventControl.EventStat s)
    {
      SetVisualizationEventDelegate d = new SetVisualizationEventDelegate(SetVisualizationEvent);
      this.BeginInvoke(d, nEvent, s == DeviceControl.EventControl.EventStat.ON ? true : false);
    }

    public delegate void SetVisualizationEventDelegate(int nEvent, bool bState);

    /// <summary>
    /// The width is the visualization width plus 30, but at least 300; a 200-wide visualization
    /// gives max(230, 300) = 300. The height stacks fixed margins, the toolbar, the visualization,
    /// the status strip and the plug-in offset.
    /// </summary>
    void CalculateControlSize()
    {
      Size = new Size(Math.Max(_Visualization.Width + 30, 300),
        34 + ControltoolStrip.Height + 10 + _Visualization.Height + 10 + ControlStatus.Height + _nPositionSizeOffset);
    }

    /// <summary>
    /// Adds 20 entries from 10 % to 200 % in steps of 10. Each Tag holds the factor as a float from
    /// 0.1 to 2.0, which OnVisualizationZoomItemClick reads back.
    /// </summary>
    void FillZoomToolStripItem()
    {
      for (int i = 10; i <= 200; i += 10)
      {
        ToolStripMenuItem item = new ToolStripMenuItem(i.ToString() + " %");
        item.Click += new EventHandler(OnVisualizationZoomItemClick);
        item.Tag = i / 100.0f;
        ZoomTSMenuItem.DropDownItems.Add(item);
      }
    }

    void OnVisualizationZoomItemClick(object sender, EventArgs e)
    {
      // Scales from OriginalSize rather than the current size, so zoom steps do not compound. At
      // 50 %, a 400×300 original becomes 200×150.
      _Visualization.Size = new Size(
        (int)(_Visualization.OriginalSize.Width * (float)(sender as ToolStripMenuItem).Tag),
        (int)(_Visualization.OriginalSize.Height * (float)(sender as ToolStripMenuItem).Tag));
      CalculateControlSize();
      DoLayout();
    }

    /// <summary>
    /// Both accessors assume a visualization exists. Setting it also resizes and relays out the
    /// window.
    /// </summary>
    public Size VisualizationSize
    {
      get
      {
        return (_Visualization.Size);
      }
      set
      {
        _Visualization.Size = value;
        CalculateControlSize();
        DoLayout();
      }
    }

    /// <summary>
    /// Passes straight through to the visualization, which must exist.
    /// </summary>
    public float VisualizationFPS
    {
      get
      {
        return _Visualization.FPS;
      }
      set
      {
        _Visualization.FPS = value;
      }
    }

    /// <summary>
    /// Centres the visualization horizontally with at least 10 pixels of margin, and vertically
    /// below the toolbar. While the command display is open it moves up 125 pixels and the tabs sit
    /// 250 pixels higher, matching the 250-pixel growth in OnToogleCommandDisplay. Without a
    /// visualization nothing is moved.
    /// </summary>
    private void DoLayout()
    {
      if (_Visualization != null)
      {
        _Visualization.Location = new Point(
          Math.Max(10, this.Width / 2 - _Visualization.Size.Width / 2 - 5),
          Math.Max(ControltoolStrip.Bottom + 10,
              (this.Height - ControltoolStrip.Bottom - ControlStatus.Height - _nPositionSizeOffset) / 2 - _Visualization.Height / 2)
              - (bShowCommandDisplay ? 125 : 0)
              + _nPositionSizeOffset);

        // The tabs sit near the bottom and stretch to the window width minus their left position
        // and a 20-pixel margin; their height is kept.
        OutputChannelTC.Location = new Point(10, Size.Height - 50 - (bShowCommandDisplay ? 250 : 0));
        OutputChannelTC.Size = new Size(Width - OutputChannelTC.Location.X - 20, OutputChannelTC.Height);
      }
    }

    ~ControlForm()
    {
      StatusTimer.Stop();
    }

    /// <summary>
    /// Wired to Resize, so each size change, including zooming and toggling the command display,
    /// runs DoLayout again.
    /// </summary>
    void OnResize(object sender, EventArgs e)
    {
      DoLayout();
      Invalidate();
    }
    //####################################################################
    void AddAuditTrailString(string s)
    {
      // Skips the entry when no audit trail delegate was supplied.
      if (NewAuditTrailEntry != null)
        NewAuditTrailEntry(s);
    }
    //####################################################################
    public void StartDeviceControling()
    {
      // Call this once after construction. It creates ErrorForm and HPLCControl, which later
      // handlers use without null checks.
      bool bRetry = false;
      ErrorForm = new ShowDeviceError();
      ErrorForm.MdiParent = MdiParent;
      ErrorForm.OnStopDevices += new ShowDeviceError.StopDevices(OnStopDevices);
      ErrorForm.OnErrorGoOn += new ShowDeviceError.OnGoOn(OnDevicErrorGoOn);

      // All device callbacks are attached before DeviceInit, so answers and errors raised during
      // initialization reach this form.
      HPLCControl = new DeviceControl.DeviceControl(DeviceConfiguration);
      HPLCControl.OnError += new DeviceControl.BaseDevice.Error(OnDeviceError);
      HPLCControl.OnCommandRecieved += new DeviceControl.BaseDevice.CommandRecieved(OnDeviceAnwser);
      HPLCControl.OnInitReady += new DeviceControl.DeviceControl.InitReady(OnDeviceInitReady);
      HPLCControl.OnSending += new DeviceControl.BaseDevice.IsSending(OnDeviceSending);
      HPLCControl.OnIgnoreDevice += new DeviceControl.DeviceControl.IgnoreDevice(OnIgnoreDevice);
      HPLCControl.OnIsRecieving += new DeviceControl.BaseDevice.IsRecieving(OnIsRecieving);

      HPLCControl.Valves.OnPositionChanged += new DeviceControl.ValveTalker.PositionChanged(Valves_OnPositionChanged);
      HPLCControl.Valves.OnPrintMessage += new DeviceControl.ValveTalker.PrintMessage(Valves_OnPrintMessage);
      HPLCControl.Valves.OnError += new DeviceControl.ValveTalker.Error(Valves_OnError);

      bRetry = HPLCControl.DeviceInit();
      // When DeviceInit returns false and there is no plug-in controller, readiness is settled
      // here. With no valves configured the devices are stopped; otherwise the standard side is
      // marked ready and initialization completes.
      if (!bRetry && !_PlugInControler.DeviceControlerOnBoard)
      {
        if (DeviceConfiguration.GetValves() == null)
          OnStopDevices();
        else
        {
          _bStandartDeviceInitReady = true;
          InitializationReady();
        }
        BeginInvoke(new DelegateCallVoidFunktion(InitStatus.Dispose));
      }
      // Any false result marks the standard devices ready and, on the form thread, disables the
      // pump buttons and the whole toolbar.
      if (!bRetry)
      {
        _bStandartDeviceInitReady = true;
        BeginInvoke(new DelegateCallVoidFunktion(DisablePumpCommandButtons));
      }
      // Plug-in devices start last and report through PlugInControler_OnDeviceInitFinished.
      _PlugInControler.InitializeDevices();
    }

    void Valves_OnError(int ErrCode, string Message)
    {
        // Valve errors are recorded and shown even during initialization, unlike failed commands.
        ErrorForm.AddError(Message, ResourceControl.GetString("ValveError"));
        ShowErrorStatusStripInvoked();
    }

    void Valves_OnPrintMessage(string Message)
    {
      CallAddStringToCommandBox(Message, ResourceControl.GetString("ChannelNameValve"), Color.Black);
    }

    /// <summary>
    /// Device valve positions are one higher than visual ones, so device position 1 is shown as 0.
    /// The update is posted to the visualization's own queue.
    /// </summary>
    void Valves_OnPositionChanged(int ID, int Pos)
    {
      if (_Visualization != null)
        _Visualization.BeginInvoke(new DeviceControl.ValveTalker.PositionChanged(_Visualization.SetValveValue), ID, Pos - 1);
    }

    /// <summary>
    /// Cancels queued commands and stops polling. Nothing in this form starts the status timer
    /// again.
    /// </summary>
    void OnStopDevices()
    {
      HPLCControl.CancelAllCommands();
      StatusTimer.Stop();
      DeviceStatusLabel.Text = ResourceControl.GetString("InitStatusError");
    }

    /// <summary>
    /// Called when the user chooses to continue from the error window. The indicator and the
    /// blinking are removed only once no errors remain.
    /// </summary>
    void OnDevicErrorGoOn()
    {
      DeviceStatusLabel.Text = ResourceControl.GetString("InitStatusErrorGoOn");

      if (ErrorForm.ErrorCount == 0)
      {
        if (ControlStatus.Items.Contains(_ErrorStatusLBL))
          ControlStatus.Items.Remove(_ErrorStatusLBL);
        _BlinkTimer.Stop();
      }
    }

    public void IgnoreAllEvents()
    {
      // Does nothing before StartDeviceControling has created the controller.
      if (HPLCControl != null)
        HPLCControl.StopAllEvents();
    }

    public enum InjectorStatus { Load, Injected };
    /// <summary>
    /// Derived from the first ADC channel in StausRequest; a change moves visualization valve 0.
    /// </summary>
    private InjectorStatus _CurrentInjectorStatus;
    private RuntimePlugInControler _PlugInControler = null;
    /// <summary>
    /// Initialization finishes when this flag and _bPlugInDevicesReady are both true; either may be
    /// set first.
    /// </summary>
    private bool _bStandartDeviceInitReady = false;
    private bool _bPlugInDevicesReady = false;
    /// <summary>
    /// One read-only text box per output channel, keyed by a device type or by any other tag
    /// object. SaveLogs and OnClearCommandBox walk it.
    /// </summary>
    private Dictionary<object, System.Windows.Forms.RichTextBox> _Outputs;
    private int _nPositionSizeOffset;

    /// <summary>
    /// Timer tick. It asks for pump status unless a PUMPASK command is still queued, so slow
    /// answers do not pile up requests. It then samples the injector input and updates the
    /// visualization only when the state changes.
    /// </summary>
    void StausRequest(object sender, EventArgs e)
    {
      try
      {
        InjectorStatus last = _CurrentInjectorStatus;
        if(!bIsInitialazing)
        {
          bool bAsk = true;
          if(HPLCControl.PumpDevice != null && HPLCControl.PumpDevice.CountCommands(ChrRuntime.DeviceControl.BaseDevice.CommandTyp.PUMPASK) > 0) bAsk = false;
          if(bAsk) HPLCControl.GetPumpStatus();
        }
        try
        {
          if (DeviceConfiguration.GetADC() != null && DeviceConfiguration.GetADC().anChannel.Length > 0)
          {
            // A start check of 0 or below means Load, and any positive result means Injected.
            if (MainForm.check_start((short)DeviceConfiguration.GetADC().anChannel[0]) <= 0)
              _CurrentInjectorStatus = InjectorStatus.Load;
            else
              _CurrentInjectorStatus = InjectorStatus.Injected;
          }
        }
        catch (Exception)
        {
        }
        if (_CurrentInjectorStatus != last)
        {
          InjectorChange(_CurrentInjectorStatus);
        }
      }
      catch (Exception bomb)
      {
        // Once initialization is over, exceptions are dropped; while it runs, they are rethrown
        // from the timer tick.
        if (bIsInitialazing)
            throw bomb;
      }
    }

    /// <summary>
    /// Needs HPLCControl. The general audit trail records manual pump actions only outside an
    /// acquisition.
    /// </summary>
    void PumpStart(object sender, EventArgs e)
    {
      HPLCControl.StartPump();
      NewAuditTrailEntry(ResourceControl.GetString("AuditPumpStart"));
      if (!_bAcquisitionRunning)
        EvtaVan.GeneralAuditTrail.MDFMainPumpStart(_LoggedUser.Username);
    }

    void PumpStop(object sender, EventArgs e)
    {
      HPLCControl.StopPump();
      NewAuditTrailEntry(ResourceControl.GetString("AuditPumpStop"));
      if (!_bAcquisitionRunning)
        EvtaVan.GeneralAuditTrail.MDFMainPumpStop(_LoggedUser.Username);
    }

    void CheckPumpStatusAnswer(DeviceControl.BaseDevice.PumpStatusAnwser anw)
    {
      // A box is shown only when the plug-in's StandardDeviceError returns true and the latch is
      // clear. The latch is set either way, so one episode gives at most one message, and a normal
      // status rearms it.
      if (anw.pump == DeviceControl.BaseDevice.PumpStatusAnwser.Pump.OVER)
      {
            if(_PlugInControler.StandardDeviceError(ChrPlug.RuntimePlugIn.DeviceErrorCode.GradientPumpHighPressure) && !bPressureErrorDisplayTrigger)
                new UnModalMessageBox(ResourceControl.GetString("PumpOverpress"), ResourceControl.GetString("GeneralMessageBoxTitle")).Show();
            bPressureErrorDisplayTrigger = true;
      }
      else if (anw.pump == DeviceControl.BaseDevice.PumpStatusAnwser.Pump.UNDER)
      {
            if(_PlugInControler.StandardDeviceError(ChrPlug.RuntimePlugIn.DeviceErrorCode.GradientPumpLowPressure) && !bPressureErrorDisplayTrigger)
                new UnModalMessageBox(ResourceControl.GetString("PumpUnderpress"), ResourceControl.GetString("GeneralMessageBoxTitle")).Show();
            bPressureErrorDisplayTrigger = true;
      }
      else
          bPressureErrorDisplayTrigger = false;
    }

    /// <summary>
    /// Visualization valve 0 represents the injector: position 0 is Load and 1 is Injected.
    /// </summary>
    public void InjectorChange(InjectorStatus Status)
    {
      if (_Visualization != null)
      {
        if (_Visualization != null)
          _Visualization.BeginInvoke(new DeviceControl.ValveTalker.PositionChanged(_Visualization.SetValveValue), 0, Status == InjectorStatus.Load ? 0 : 1);
      }
    }

    public bool IsPumpRunning()
    {
      // False until a pump status has arrived.
      if (LastPumpStatus != null && LastPumpStatus.pump == DeviceControl.BaseDevice.PumpStatusAnwser.Pump.FLOW)
          return true;
      else
          return false;
    }

    public float GetPressure()
    {
      // Returns 0 when no pump status has been received.
      if (LastPumpStatus != null)
        return LastPumpStatus.press;
      else
        return 0;
    }

    /// <summary>
    /// Snapshot returned by GetStatus.
    /// </summary>
    public class StatusData
    {
      public DeviceControl.BaseDevice.PumpStatusAnwser.Solvents Solvents;
      public float fPressure;
    }

    /// <summary>
    /// Reached through BeginInvoke from OnDeviceAnwser, so it runs on the form thread. Without a
    /// visualization it formats the labels; with one it feeds the gradient and pump 0.
    /// </summary>
    private void ShowPumpStatus(DeviceControl.BaseDevice.PumpStatusAnwser anw)
    {
      try
      {
        if (_Visualization == null)
        {
          ShowSolvents(anw.solvents);
          PressureDisplay.Text = anw.press.ToString("N1"); ;
          FlowDisplay.Text = anw.value.ToString("N2"); ;
          // Runtime is shown as minutes and seconds, with a zero added for one-digit seconds. A
          // time of 125 gives "2:" and a remainder of 5, so the label reads "2:05".
          RuntimeDisplay.Text = ((int)(anw.time / 60)).ToString() + ":";
          string se = (anw.time - ((int)(anw.time / 60) * 60)).ToString();
          if (se.Length < 2)
            RuntimeDisplay.Text += "0";
          RuntimeDisplay.Text += se;
        }
        else
        {
          _Visualization.SetGradientValue(anw.solvents.SolventA,
                                          anw.solvents.SolventB,
                                          anw.solvents.SolventC,
                                          anw.solvents.SolventD);
          _Visualization.SetPumpValue(0, anw.press, anw.value, anw.time, IsPumpRunning() ? true : false);
          _Visualization.Invalidate();
        }
      }
      catch(Exception)
      {
      }
    }

    private void ShowSolvents(DeviceControl.BaseDevice.PumpStatusAnwser.Solvents solvents)
    {
      // Values below 100 get one decimal, so 45.5 shows as "45.5%". 100 and above use default
      // formatting and show as "100%".
      if (solvents.SolventA < 100)
        SolvA.Text = solvents.SolventA.ToString("N1");
      else
        SolvA.Text = solvents.SolventA.ToString();
      if (solvents.SolventB < 100)
        SolvB.Text = solvents.SolventB.ToString("N1");
      else
        SolvB.Text = solvents.SolventB.ToString();
      if (solvents.SolventC < 100)
        SolvC.Text = solvents.SolventC.ToString("N1");
      else
        SolvC.Text = solvents.SolventC.ToString();
      if (solvents.SolventD < 100)
        SolvD.Text = solvents.SolventD.ToString("N1");
      else
        SolvD.Text = solvents.SolventD.ToString();
      SolvA.Text = SolvA.Text + "%";
      SolvB.Text = SolvB.Text + "%";
      SolvC.Text = SolvC.Text + "%";
      SolvD.Text = SolvD.Text + "%";
    }

    public void SetChannelInput(int nChannel, float fInput)
    {
      if(_Visualization != null)
      {
        _Visualization.SetChannelValue(nChannel, fInput);
      }
    }

    public void SetAutosamplerData(bool bInjecting, int nVial, int nInjection)
    {
      if (_Visualization != null)
      {
        _Visualization.SetAutosamplerValue(0, bInjecting, nVial, nInjection);
      }
    }

    /// <summary>
    /// Also switches the pump buttons between logging to both audit trails and to this form's trail
    /// only.
    /// </summary>
    public void SetAcquisitionStatus(bool bRunning)
    {
        _bAcquisitionRunning = bRunning;
        if (_Visualization != null)
        {
            _Visualization.SetAcquisitionStatus(bRunning);
        }
    }
    /// <summary>
    /// Shows received raw text only when real commands and answers are both switched on. If posting
    /// fails, a second attempt writes the error and the raw text in dark red to the unassigned
    /// channel.
    /// </summary>
    void OnIsRecieving(DeviceControl.BaseDevice.CommandTyp typ, string rec)
    {
      try
      {
        if (!IsDisposed)
            if (bUseRealCommands)
                if (ShowAnswers.Checked)
                    try
                    {
                        BeginInvoke(new DelegateAddStringToCommandBox(AddStringToCommandBox), rec, DeviceControl.BaseDevice.GetDeviceTypeFromCommannd(typ), Color.Black);
                    }
                    catch (Exception e)
                    {
                        try
                        {
                            BeginInvoke(new DelegateAddStringToCommandBox(AddStringToCommandBox), "E: " + e.Message + " Original: " + rec, ResourceControl.GetString("UnassignedChannel"), Color.DarkRed);
                        }
                        catch (Exception) { }
                    }
      }
      catch (Exception)
      {
      }
    }

    void OnDeviceSending(DeviceControl.BaseDevice.CommandTyp typ, object param)
    {

      try
      {
        // Sent commands are blue: the command type name in normal mode, the parameter text in
        // real-command mode. In normal mode OnDeviceAnwser ends the line.
        if (!bUseRealCommands)
          CallAddStringToCommandBox(typ.ToString(), DeviceControl.BaseDevice.GetDeviceTypeFromCommannd(typ), Color.Blue);
        else
          CallAddStringToCommandBox(param.ToString(), DeviceControl.BaseDevice.GetDeviceTypeFromCommannd(typ), Color.Blue);
      }
      catch (Exception)
      {
      }
    }

    delegate void DelegateAddStringToCommandBox(string s, object IDTag, Color c);

    /// <summary>
    /// Runs on the form thread. A tab is created the first time a tag is seen; known device types
    /// get localized names and other objects use ToString. The text is then appended unless the
    /// display is paused.
    /// </summary>
    void AddStringToCommandBox(string s, object IDTag, Color c)
    {
      try
      {
        if (!_Outputs.ContainsKey(IDTag))
        {
          if (IDTag is ChrRuntime.DeviceControl.BaseDevice.DeviceTyp)
          { // register for device channels
            if ((ChrRuntime.DeviceControl.BaseDevice.DeviceTyp)IDTag == ChrRuntime.DeviceControl.BaseDevice.DeviceTyp.Pump)
              RegisterOutputChannel(ResourceControl.GetString("ChannelNamePump"), IDTag);
            else if ((ChrRuntime.DeviceControl.BaseDevice.DeviceTyp)IDTag == ChrRuntime.DeviceControl.BaseDevice.DeviceTyp.Autosampler)
              RegisterOutputChannel(ResourceControl.GetString("ChannelNameAutosampler"), IDTag);
            else if ((ChrRuntime.DeviceControl.BaseDevice.DeviceTyp)IDTag == ChrRuntime.DeviceControl.BaseDevice.DeviceTyp.UVDetector)
              RegisterOutputChannel(ResourceControl.GetString("ChannelNameDetector"), IDTag);
            else
              RegisterOutputChannel(ResourceControl.GetString("ChannelNameUnkown"), IDTag);
          }
          else // register for other devices
            RegisterOutputChannel(IDTag.ToString(), IDTag);
        }
        if (_Outputs.ContainsKey(IDTag))
        {
          System.Windows.Forms.RichTextBox OutputTextBox = _Outputs[IDTag];
          if (!OutputTextBox.IsDisposed)
            if(!StopCommandDisplayTSMenuItem.Checked)
            {
              OutputTextBox.SelectionColor = c;
              // Past 10000 characters only the newer half is kept; at 10002 characters,
              // Substring(5001) keeps the last 5001.
              if (OutputTextBox.Text.Length > 10000)
                OutputTextBox.Text = OutputTextBox.Text.Substring(OutputTextBox.Text.Length / 2);

              OutputTextBox.AppendText(s);
              // Scrolls only when the box is not focused, so a user reading it is not moved.
              if (!OutputTextBox.Focused)
                OutputTextBox.ScrollToCaret();
            }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Each new channel gets a read-only Courier New box in its own tab, sharing the clear and
    /// pause menu. The tag is stored on both the box and the tab, and an existing tag is ignored.
    /// </summary>
    private void RegisterOutputChannel(string ChannemName, object Tag)
    {
      if (!_Outputs.ContainsKey(Tag))
      {
        System.Windows.Forms.RichTextBox rtb = new System.Windows.Forms.RichTextBox();
        System.Windows.Forms.TabPage tp = new System.Windows.Forms.TabPage(ChannemName);
        rtb.Font = new Font("Courier New", 8);
        rtb.ReadOnly = true;
        rtb.BackColor = Color.White;
        rtb.Tag = tp.Tag = Tag;
        rtb.Dock = DockStyle.Fill;
        tp.Controls.Add(rtb);
        rtb.ContextMenuStrip = CommandBoxCM;

        _Outputs.Add(Tag, rtb);
        OutputChannelTC.TabPages.Add(tp);
      }
    }

    /// <summary>
    /// Entry point for any thread: it posts the append to the form thread and drops posting
    /// failures.
    /// </summary>
    public void CallAddStringToCommandBox(string s, object IDTag, Color c)
    {
      try
      {
        BeginInvoke(new DelegateAddStringToCommandBox(AddStringToCommandBox), s, IDTag, c);
      }
      catch (Exception)
      {
      }
    }

    private void OnToogleCommandDisplay(object sender, EventArgs e)
    {
      // Toggles the command area by growing or shrinking the window 250 pixels. The resulting
      // Resize runs DoLayout, which reads the same flag.
      bShowCommandDisplay = !bShowCommandDisplay;
      switch (bShowCommandDisplay)
      {
        case true:
          Size = new Size(Size.Width, Size.Height + 250);
          DisplayCommandList.Image = ChrRuntime.Properties.Resources.ArrowUp;
          break;
        case false:
          Size = new Size(Size.Width, Size.Height - 250);
          DisplayCommandList.Image = ChrRuntime.Properties.Resources.ArrowDown;
          break;
      }
    }

    void OnIgnoreDevice(DeviceControl.BaseDevice.DeviceTyp typ)
    {
      // Only an ignored pump changes the controls.
      if (typ == DeviceControl.BaseDevice.DeviceTyp.Pump)
        BeginInvoke(new DelegateCallVoidFunktion(DisablePumpCommandButtons));
    }

    void DisablePumpCommandButtons()
    {
      toolStripPStop.Enabled = false;
      toolStripFullA.Enabled = false;
      toolStripFullB.Enabled = false;
      toolStripFullC.Enabled = false;
      toolStripFullD.Enabled = false;
      toolStripSolventComp.Enabled = false;
      // Disabling the strip itself turns off every toolbar item, including flow and zoom.
      ControltoolStrip.Enabled = false;
    }

    /// <summary>
    /// Handles every device answer. The answer may first be echoed; for PUMPASK the status is
    /// stored, checked, passed to subscribers and queued for display. For acknowledgment types a
    /// FAILED status is recorded, and query answers are ignored.
    /// </summary>
    public void OnDeviceAnwser(DeviceControl.BaseDevice.CommandTyp typ, object commanddata)
    {
      //debug
      try
      {
        // In normal mode each answer ends the line begun by OnDeviceSending. That gives
        // "PUMPASK....<data>" when answers are shown, and just a newline otherwise.
        if (!bUseRealCommands)
          if (ShowAnswers.Checked && commanddata != null)
            CallAddStringToCommandBox("...." + commanddata.ToString() + "\n", DeviceControl.BaseDevice.GetDeviceTypeFromCommannd(typ), Color.Black);
          else
            CallAddStringToCommandBox("\n", DeviceControl.BaseDevice.GetDeviceTypeFromCommannd(typ), Color.Black);
      }
      catch (Exception)
      {
      }
      //Debug end
      switch (typ)
      {
        case DeviceControl.BaseDevice.CommandTyp.PUMPASK:
          // For PUMPASK, commanddata must be a PumpStatusAnwser.
          LastPumpStatus = (DeviceControl.BaseDevice.PumpStatusAnwser)commanddata;
          CheckPumpStatusAnswer(LastPumpStatus);
          try
          {
            if (v != null)
              v(LastPumpStatus);
          }
          catch (Exception)
          {
          }

          try
          {
            BeginInvoke(new RefreshPumpAnwser(ShowPumpStatus), (DeviceControl.BaseDevice.PumpStatusAnwser)commanddata);
          }
          catch (Exception)
          {
          }
          break;

        case DeviceControl.BaseDevice.CommandTyp.DirectPumpCommand:
        case DeviceControl.BaseDevice.CommandTyp.DirectAutosamplerCommand:
        case DeviceControl.BaseDevice.CommandTyp.DirectDetectorCommand:
        case DeviceControl.BaseDevice.CommandTyp.PUMPSTART:
        case DeviceControl.BaseDevice.CommandTyp.PUMPSTOP:
        case DeviceControl.BaseDevice.CommandTyp.PUMPMIN:
        case DeviceControl.BaseDevice.CommandTyp.PUMPMAX:
        case DeviceControl.BaseDevice.CommandTyp.PUMPVALUE:
        case DeviceControl.BaseDevice.CommandTyp.PUMPSOLVENTS:
        case DeviceControl.BaseDevice.CommandTyp.PUMPINIT:
        case DeviceControl.BaseDevice.CommandTyp.PUMPCLEAR:
        case DeviceControl.BaseDevice.CommandTyp.PUMPTIME:
        case DeviceControl.BaseDevice.CommandTyp.PUMPCYCLE:
        case DeviceControl.BaseDevice.CommandTyp.AUTOSVIAL:
        case DeviceControl.BaseDevice.CommandTyp.AUTOSVOLUME:
        case DeviceControl.BaseDevice.CommandTyp.AUTOSTIME:
        case DeviceControl.BaseDevice.CommandTyp.AUTOSLOOP:
        case DeviceControl.BaseDevice.CommandTyp.AUTOSLAST:
        case DeviceControl.BaseDevice.CommandTyp.AUTOSPROG:
        case DeviceControl.BaseDevice.CommandTyp.AUTOSSTART:
        case DeviceControl.BaseDevice.CommandTyp.AUTOSREADY:
        case DeviceControl.BaseDevice.CommandTyp.AUTOSSTOP:
        case DeviceControl.BaseDevice.CommandTyp.DETECTORWAVE:
        case DeviceControl.BaseDevice.CommandTyp.DETECTORRANGE:
        case DeviceControl.BaseDevice.CommandTyp.DETECTORZERO:
          // For these types commanddata is a CommandStatus. FAILED goes to the error window after
          // initialization and is only flagged while it runs.
          if ((DeviceControl.BaseDevice.CommandStatus)commanddata == DeviceControl.BaseDevice.CommandStatus.FAILED)
          {
            if (!bIsInitialazing)
            {
              ErrorForm.AddError(typ, commanddata);
              ShowErrorStatusStripInvoked();
            }
            else
              bErroresWhileInit = true;
          }
          break;
        case DeviceControl.BaseDevice.CommandTyp.PUMPID:
        case DeviceControl.BaseDevice.CommandTyp.PUMPGRAD:
        case DeviceControl.BaseDevice.CommandTyp.AUTOSSTATUS:
        case DeviceControl.BaseDevice.CommandTyp.AUTOSINJECT:
        case DeviceControl.BaseDevice.CommandTyp.AUTOSINJECTION:
        case DeviceControl.BaseDevice.CommandTyp.AUTOSREP:
        case DeviceControl.BaseDevice.CommandTyp.AUTOSID:
        case DeviceControl.BaseDevice.CommandTyp.DETECTORASK:
        case DeviceControl.BaseDevice.CommandTyp.DETECTORID:
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Public error entry. It follows the same deferral rule and also saves the channel logs.
    /// </summary>
    public void AddDevicError(string Message, string Caption)
    {
      if (!bIsInitialazing)
      {
        ErrorForm.AddError(Message, Caption);
        ShowErrorStatusStripInvoked();
      }
      else
        bErroresWhileInit = true;
      BeginInvoke(new System.Threading.ThreadStart(SaveLogs));
    }

    /// <summary>
    /// ErrData is cast to a command type to find the channel. CanNotInit errors are shown even
    /// during initialization.
    /// </summary>
    public void OnDeviceError(object ErrData, DeviceControl.BaseDevice.ErrorCode c)
    {
      try
      {
        CallAddStringToCommandBox("...." + c.ToString() + "\n", DeviceControl.BaseDevice.GetDeviceTypeFromCommannd((DeviceControl.BaseDevice.CommandTyp)ErrData), Color.DarkRed);
      }
      catch (Exception)
      {
      }
      if (!bIsInitialazing || c == DeviceControl.BaseDevice.ErrorCode.CanNotInit)
      {
        ErrorForm.AddError(c, ErrData);
        ShowErrorStatusStripInvoked();
      }
      else
        bErroresWhileInit = true;

      // A null ErrData becomes an empty string so the audit entry can still be built; the audit
      // trail gets an entry for every error.
      if (ErrData == null)
        ErrData = "";
      NewAuditTrailEntry(ResourceControl.GetString("AuditError") + c.ToString() + " - " + ErrData.ToString());
      BeginInvoke(new System.Threading.ThreadStart(SaveLogs));
    }

    /// <summary>
    /// Saves each channel's lines into a new folder named from the current day, month, year, hour,
    /// minute, second and millisecond, below DeviceErrorLogs in the application directory. Each
    /// channel becomes one .log file named after its tag, and I/O errors are ignored.
    /// </summary>
    public void SaveLogs()
    {
      String path = System.Windows.Forms.Application.StartupPath + "\\DeviceErrorLogs";
      String directory = DateTime.Now.Day.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Year.ToString()
          + " " + DateTime.Now.Hour.ToString() + "h" + DateTime.Now.Minute.ToString() + "m" + DateTime.Now.Second.ToString() + "s" + DateTime.Now.Millisecond.ToString() + "ms";
      try
      {
        // Create directory
        Directory.CreateDirectory(path);
        Directory.CreateDirectory(path + "\\" + directory);
        // Write channel logs
        foreach (KeyValuePair<object, RichTextBox> item in _Outputs)
        {
          StreamWriter wr = new StreamWriter(path + "\\" + directory + "\\" + item.Key.ToString() + ".log");
          try
          {
            string[] lines = item.Value.Lines;
            foreach (string line in lines)
              wr.WriteLine(line);
          }
          finally
          {
            wr.Dispose();
          }
        }
      }
      catch (Exception)
      {
      }
    }
    //####################################################################
    private void OnStopCommandsClicked(object sender, EventArgs e)
    {
      StopCommandDisplayTSMenuItem.Checked = !StopCommandDisplayTSMenuItem.Checked;
    }

    private void OnClearCommandBox(object sender, EventArgs e)
    {
      try
      {
        foreach (KeyValuePair<object, RichTextBox> kv in _Outputs)
          kv.Value.Clear();
      }
      catch (Exception)
      {
      }
    }

    public void OnDeviceInitReady()
    {
      // Standard device readiness reported by HPLCControl.
      _bStandartDeviceInitReady = true;
      InitializationReady();
    }

    void PlugInControler_OnDeviceInitFinished()
    {
      _bPlugInDevicesReady = true;
      InitializationReady();
    }

    /// <summary>
    /// Runs whenever either side reports and proceeds only once both flags are set. After init
    /// errors the user is asked: Yes ends initialization, while No leaves bIsInitialazing set, so
    /// pump polling stays off and later errors stay deferred. OnIniReady is raised only when
    /// initialization ends.
    /// </summary>
    private void InitializationReady()
    {
      if (_bPlugInDevicesReady && _bStandartDeviceInitReady)
      {
        BeginInvoke(new DelegateCallVoidFunktion(InitStatus.Dispose));
        if (bErroresWhileInit)
        {
          DeviceStatusLabel.Text = ResourceControl.GetString("InitStatusError");
          // ShowSaveMessageBox uses Invoke, so the box opens on the form thread even when
          // readiness was reported elsewhere.
          if (ShowSaveMessageBox(this, ResourceControl.GetString("DeviceInitializationFailed"), "ChrRuntime", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
          {
            bIsInitialazing = false;
            DeviceStatusLabel.Text = ResourceControl.GetString("InitStatusErrorGoOn");
            SendIniEvent();
          }
        }
        else
        {
          bIsInitialazing = false;
          try
          {
            DeviceStatusLabel.Text = ResourceControl.GetString("InitStatusReady");
          }
          catch (Exception)
          {
          }
          SendIniEvent();
        }
      }
    }

    void SendIniEvent()
    {
      // Raises the OnIniReady subscribers, if any.
      if (u != null)
        u();
    }

    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
      // When the user closes the window it is only hidden through the main form, and the menu
      // check is cleared. Other close reasons proceed, and MdiParent must be a MainForm.
      if (e.CloseReason == CloseReason.UserClosing)
      {
        (MdiParent as MainForm).HPLCDisplayCont.HPLCDisplay.Hide();
        (MdiParent as MainForm).HPLCDisplayCont.myMenuEntry.CheckState = System.Windows.Forms.CheckState.Unchecked;
        e.Cancel = true;
      }
    }

    private void OnDisplayRealCommands(object sender, EventArgs e)
    {
      // Keeps the flag and the menu check in step.
      bUseRealCommands = !bUseRealCommands;
      if (ShowAsCommands.Checked)
        ShowAsCommands.CheckState = CheckState.Unchecked;
      else
        ShowAsCommands.CheckState = CheckState.Checked;
    }

    private bool ConfirmSolvents()
    {
      // Returns true without asking when there is no pump or confirmation is not configured.
      if (DeviceConfiguration.GetPump() != null && DeviceConfiguration.GetPump().bConfirmSolvent)
        if (MessageBox.Show(this, ResourceControl.GetString("ConfirmSolvents"), ResourceControl.GetString("GeneralMessageBoxTitle"),
            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
          return true;
        else
          return false;
      else
        return true;
    }

    void FlowFullA(object sender, EventArgs e)
    {
      // Also wired to the isocratic start button. D is not passed and follows as 100 minus A, B
      // and C.
      if (ConfirmSolvents())
      {
        HPLCControl.SetPumpSolvents(100, 0, 0);
        SolventAuditEntry(100, 0, 0);
        if (!_bAcquisitionRunning)
            EvtaVan.GeneralAuditTrail.MDFMainPumpSolvent(_LoggedUser.Username, 100, 0, 0, 0);
      }
    }

    void FlowFullB(object sender, EventArgs e)
    {
      if (ConfirmSolvents())
      {
        HPLCControl.SetPumpSolvents(0, 100, 0);
        SolventAuditEntry(0, 100, 0);
        if (!_bAcquisitionRunning)
            EvtaVan.GeneralAuditTrail.MDFMainPumpSolvent(_LoggedUser.Username, 0, 100, 0, 0);
      }
    }

    void FlowFullC(object sender, EventArgs e)
    {
      if (ConfirmSolvents())
      {
        HPLCControl.SetPumpSolvents(0, 0, 100);
        SolventAuditEntry(0, 0, 100);
        if (!_bAcquisitionRunning)
            EvtaVan.GeneralAuditTrail.MDFMainPumpSolvent(_LoggedUser.Username, 0, 0, 100, 0);
      }
    }

    void FlowFullD(object sender, EventArgs e)
    {
      if (ConfirmSolvents())
      {
        // Passing 0, 0, 0 leaves D = 100 - 0 - 0 - 0 = 100.
        HPLCControl.SetPumpSolvents(0, 0, 0);
        SolventAuditEntry(0, 0, 0);
        if (!_bAcquisitionRunning)
            EvtaVan.GeneralAuditTrail.MDFMainPumpSolvent(_LoggedUser.Username, 0, 0, 0, 100);
      }
    }

    void MixSolvents(object sender, EventArgs e)
    {
      SolventMix solventmix;
      // The dialog is prefilled with the last known composition, or with 100 % A. Only A to C are
      // sent and D follows as the remainder.
      if (LastPumpStatus != null)
        solventmix = new SolventMix(LastPumpStatus.solvents.SolventA, LastPumpStatus.solvents.SolventB, LastPumpStatus.solvents.SolventC, LastPumpStatus.solvents.SolventD);
      else
        solventmix = new SolventMix(100, 0, 0, 0);
      if (solventmix.ShowDialog(this) == DialogResult.OK)
        if (ConfirmSolvents())
        {
          HPLCControl.SetPumpSolvents(solventmix.fSolventA, solventmix.fSolventB, solventmix.fSolventC);
          SolventAuditEntry(solventmix.fSolventA, solventmix.fSolventB, solventmix.fSolventC);
        }
    }

    private void SolventAuditEntry(float A, float B, float C)
    {
      // D is derived, not passed: A = 30, B = 20, C = 10 gives D = 40.
      float D = 100 - A - B - C;
      NewAuditTrailEntry(ResourceControl.GetString("AuditSolvent") + " A: " + A.ToString() + " - B: " + B.ToString() + " - C: " + C.ToString() + " - D: " + D.ToString());
    }
    //####################################################################
    delegate void DelegateCallVoidFunktion();

    delegate DialogResult DelegateMessageBox(
        IWin32Window owner, string message, string caption, MessageBoxButtons button, MessageBoxIcon icon);

    DialogResult ShowSaveMessageBox(
        System.Windows.Forms.IWin32Window owner,
        string message,
        string caption,
        System.Windows.Forms.MessageBoxButtons button,
        System.Windows.Forms.MessageBoxIcon icon)
    {
      DelegateMessageBox d = new DelegateMessageBox(MessageBox.Show);
      // Invoke runs MessageBox.Show on the form thread and blocks the caller until the user
      // answers, returning that answer.
      return (DialogResult)Invoke(d, owner, message, caption, button, icon);
    }
    //####################################################################
    public StatusData GetStatus()
    {
      StatusData stat = new StatusData();
      // Returns null, not an empty snapshot, when no pump status has arrived.
      if (LastPumpStatus != null)
      {
        stat.fPressure = LastPumpStatus.press;
        stat.Solvents = LastPumpStatus.solvents;
        return stat;
      }
      return null;
    }
    //####################################################################

    float _fSetDialogFlow = 0;

    private void toolStripFlow_Click(object sender, EventArgs e)
    {
      SetFlow sf = new SetFlow();
      try
      {
        // Prefills the dialog with the last accepted flow; a failure leaves the dialog's default.
        sf.Flow = _fSetDialogFlow;
      }
      catch (Exception)
      {
      }
      if (sf.ShowDialog() == DialogResult.OK)
      {
        // The accepted flow is sent, remembered for the next dialog, and audited.
        HPLCControl.SetPumpValue(sf.Flow);
        _fSetDialogFlow = sf.Flow;
        AddAuditTrailString(ResourceControl.GetString("AuditFlow") + " : " + sf.Flow.ToString());
        if (!_bAcquisitionRunning)
            EvtaVan.GeneralAuditTrail.MDFMainPumpFlowrate(_LoggedUser.Username, sf.Flow);
      }
    }

    private void OnShowAnswerClick(object sender, EventArgs e)
    {
      ShowAnswers.Checked = !ShowAnswers.Checked;
    }

    public event DeviceControl.DeviceControl.InitReady OnIniReady
    {
      add { u += value; }
      remove { u -= value; }
    }
    //--------------------------------------------------------
    public event RefreshPumpAnwser OnNewPumpStatusArrived
    {
      add { v += value; }
      remove { v -= value; }
    }
    //--------------------------------------------------------
    public DeviceControl.DeviceControl GetDeviceControl()
    {
      return HPLCControl;
    }
    //--------------------------------------------------------
    private DeviceControl.DeviceControl GetDevice()
    {
      return HPLCControl;
    }
    //--------------------------------------------------------
    public void SaveFormState()
    {
      int nValue;
      // Bit 31 stores the real-command mode and bit 30 stores the answer display, saved as one
      // DWORD; all other bits are zero.
      Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\BRIDEDEX GmbH\ChrRuntime\ControlPanel");

      nValue = 0;
      if (bUseRealCommands)
      {
        nValue = nValue | unchecked((int)0x80000000);
      }
      if (ShowAnswers.Checked)
      {
        nValue = nValue | (int)0x40000000;
      }
      key.SetValue("ControlStates", (int)nValue, Microsoft.Win32.RegistryValueKind.DWord);
      key.Close();
    }

    //--------------------------------------------------------
    int LoadFormState()
    {
      int value = 0;
      Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\BRIDEDEX GmbH\ChrRuntime\ControlPanel");
      // A missing value reads as 0, so both options start off.
      value = (int)key.GetValue("ControlStates", value);
      key.Close();
      return value;
    }
    //--------------------------------------------------------
    private void OnFormLoad(object sender, EventArgs e)
    {
      int nValue = LoadFormState();
      // A clear bit 31 leaves bUseRealCommands as it was set in the constructor.
      if ((nValue & 0x80000000) != 0)
      {
        bUseRealCommands = true;
        ShowAsCommands.Checked = bUseRealCommands;
      }
      if ((nValue & 0x40000000) != 0)
        ShowAnswers.Checked = true;
      else
        ShowAnswers.Checked = false;
    }

    public bool AutosamplerAvaliabe
    {
      // False before StartDeviceControling.
      get { return HPLCControl != null && HPLCControl.AutosamplerAvailable(); }
    }

    #region Visualization
    //--------------------------------------------------------
    public Visualization.RuntimeVisualization Visualization
    {
      get
      {
        return _Visualization;
      }
    }

    /// <summary>
    /// Null when no visualization file was found or loading failed; most visualization helpers
    /// check it.
    /// </summary>
    Visualization.RuntimeVisualization _Visualization;
    #endregion
    #region control label definition
    ControlLabel SolvA;
    ControlLabel SolvB;
    ControlLabel SolvC;
    ControlLabel SolvD;
    ControlLabel RuntimeDisplay;
    ControlLabel PressureDisplay;
    ControlLabel FlowDisplay;
    /// <summary>
    /// Error indicator in the status strip; clicking it opens ErrorForm.
    /// </summary>
    private ToolStripStatusLabel _ErrorStatusLBL;
    private Font _StatusHoverFont;
    private Font _StatusStdFont;
    /// <summary>
    /// Icon that the blink timer swaps in and out.
    /// </summary>
    private Bitmap _ErrorStatusImage = null;
    #endregion

    //--------------------------------------------------------
    protected override void Dispose(bool disposing)
    {
      // Disposes only the designer container; the timers, fonts and bitmap created in the
      // constructor are not touched here.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Designer layout and event wiring. The form starts fixed-size, topmost and with answers
    /// shown, and the start button shares the FlowFullA handler.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlForm));
      this.ControltoolStrip = new System.Windows.Forms.ToolStrip();
      this.toolStripPStop = new System.Windows.Forms.ToolStripButton();
      this.toolStripFlow = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripLabel();
      this.StartPumpTSMenuItem = new System.Windows.Forms.ToolStripButton();
      this.toolStripFullA = new System.Windows.Forms.ToolStripButton();
      this.toolStripFullB = new System.Windows.Forms.ToolStripButton();
      this.toolStripFullC = new System.Windows.Forms.ToolStripButton();
      this.toolStripFullD = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripLabel();
      this.toolStripSolventComp = new System.Windows.Forms.ToolStripButton();
      this.ZoomTSMenuItem = new System.Windows.Forms.ToolStripDropDownButton();
      this.SolvALabel = new System.Windows.Forms.Label();
      this.SolvBLabel = new System.Windows.Forms.Label();
      this.SolvCLabel = new System.Windows.Forms.Label();
      this.SolvDLabel = new System.Windows.Forms.Label();
      this.SolventsGroupBox = new System.Windows.Forms.GroupBox();
      this.SolvDPanel = new System.Windows.Forms.Panel();
      this.SolvCPanel = new System.Windows.Forms.Panel();
      this.SolvBPanel = new System.Windows.Forms.Panel();
      this.SolvAPanel = new System.Windows.Forms.Panel();
      this.runtimeLabel = new System.Windows.Forms.Label();
      this.pressureLabel = new System.Windows.Forms.Label();
      this.flowLabel = new System.Windows.Forms.Label();
      this.CommandBoxCM = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.ClearCommandBoxTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.StopCommandDisplayTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ControlStatus = new System.Windows.Forms.StatusStrip();
      this.DisplayCommandList = new System.Windows.Forms.ToolStripSplitButton();
      this.ShowAnswers = new System.Windows.Forms.ToolStripMenuItem();
      this.ShowAsCommands = new System.Windows.Forms.ToolStripMenuItem();
      this.DeviceStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.InitStatus = new System.Windows.Forms.ToolStripProgressBar();
      this.RuntimeDisplayPanel = new System.Windows.Forms.Panel();
      this.PressureDiplayPanel = new System.Windows.Forms.Panel();
      this.FlowDiplayPanel = new System.Windows.Forms.Panel();
      this.NoVisualizationControlsPanel = new System.Windows.Forms.Panel();
      this.OutputChannelTC = new System.Windows.Forms.TabControl();
      this.ControltoolStrip.SuspendLayout();
      this.SolventsGroupBox.SuspendLayout();
      this.CommandBoxCM.SuspendLayout();
      this.ControlStatus.SuspendLayout();
      this.NoVisualizationControlsPanel.SuspendLayout();
      this.SuspendLayout();

      this.ControltoolStrip.AccessibleDescription = null;
      this.ControltoolStrip.AccessibleName = null;
      resources.ApplyResources(this.ControltoolStrip, "ControltoolStrip");
      this.ControltoolStrip.BackgroundImage = null;
      this.ControltoolStrip.Font = null;
      this.ControltoolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.ControltoolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripPStop,
        this.toolStripFlow,
        this.toolStripSeparator1,
        this.StartPumpTSMenuItem,
        this.toolStripFullA,
        this.toolStripFullB,
        this.toolStripFullC,
        this.toolStripFullD,
        this.toolStripSeparator2,
        this.toolStripSolventComp,
        this.ZoomTSMenuItem});
      this.ControltoolStrip.Name = "ControltoolStrip";

      this.toolStripPStop.AccessibleDescription = null;
      this.toolStripPStop.AccessibleName = null;
      resources.ApplyResources(this.toolStripPStop, "toolStripPStop");
      this.toolStripPStop.BackgroundImage = null;
      this.toolStripPStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripPStop.Image = ChrRuntime.Properties.Resources.StopFlow;
      this.toolStripPStop.Name = "toolStripPStop";
      this.toolStripPStop.Click += new System.EventHandler(this.PumpStop);

      this.toolStripFlow.AccessibleDescription = null;
      this.toolStripFlow.AccessibleName = null;
      resources.ApplyResources(this.toolStripFlow, "toolStripFlow");
      this.toolStripFlow.BackgroundImage = null;
      this.toolStripFlow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripFlow.Image = ChrRuntime.Properties.Resources.Flow;
      this.toolStripFlow.Name = "toolStripFlow";
      this.toolStripFlow.Click += new System.EventHandler(this.toolStripFlow_Click);

      this.toolStripSeparator1.AccessibleDescription = null;
      this.toolStripSeparator1.AccessibleName = null;
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      this.toolStripSeparator1.BackgroundImage = null;
      this.toolStripSeparator1.Name = "toolStripSeparator1";

      this.StartPumpTSMenuItem.AccessibleDescription = null;
      this.StartPumpTSMenuItem.AccessibleName = null;
      resources.ApplyResources(this.StartPumpTSMenuItem, "StartPumpTSMenuItem");
      this.StartPumpTSMenuItem.BackgroundImage = null;
      this.StartPumpTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.StartPumpTSMenuItem.Image = ChrRuntime.Properties.Resources.Power;
      this.StartPumpTSMenuItem.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
      this.StartPumpTSMenuItem.Name = "StartPumpTSMenuItem";
      this.StartPumpTSMenuItem.Click += new System.EventHandler(this.FlowFullA);

      this.toolStripFullA.AccessibleDescription = null;
      this.toolStripFullA.AccessibleName = null;
      resources.ApplyResources(this.toolStripFullA, "toolStripFullA");
      this.toolStripFullA.BackgroundImage = null;
      this.toolStripFullA.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripFullA.Image = ChrRuntime.Properties.Resources.A;
      this.toolStripFullA.Name = "toolStripFullA";
      this.toolStripFullA.Click += new System.EventHandler(this.FlowFullA);

      this.toolStripFullB.AccessibleDescription = null;
      this.toolStripFullB.AccessibleName = null;
      resources.ApplyResources(this.toolStripFullB, "toolStripFullB");
      this.toolStripFullB.BackgroundImage = null;
      this.toolStripFullB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripFullB.Image = ChrRuntime.Properties.Resources.B;
      this.toolStripFullB.Name = "toolStripFullB";
      this.toolStripFullB.Click += new System.EventHandler(this.FlowFullB);

      this.toolStripFullC.AccessibleDescription = null;
      this.toolStripFullC.AccessibleName = null;
      resources.ApplyResources(this.toolStripFullC, "toolStripFullC");
      this.toolStripFullC.BackgroundImage = null;
      this.toolStripFullC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripFullC.Image = ChrRuntime.Properties.Resources.C;
      this.toolStripFullC.Name = "toolStripFullC";
      this.toolStripFullC.Click += new System.EventHandler(this.FlowFullC);

      this.toolStripFullD.AccessibleDescription = null;
      this.toolStripFullD.AccessibleName = null;
      resources.ApplyResources(this.toolStripFullD, "toolStripFullD");
      this.toolStripFullD.BackgroundImage = null;
      this.toolStripFullD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripFullD.Image = ChrRuntime.Properties.Resources.D;
      this.toolStripFullD.Name = "toolStripFullD";
      this.toolStripFullD.Click += new System.EventHandler(this.FlowFullD);

      this.toolStripSeparator2.AccessibleDescription = null;
      this.toolStripSeparator2.AccessibleName = null;
      resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
      this.toolStripSeparator2.BackgroundImage = null;
      this.toolStripSeparator2.Name = "toolStripSeparator2";

      this.toolStripSolventComp.AccessibleDescription = null;
      this.toolStripSolventComp.AccessibleName = null;
      resources.ApplyResources(this.toolStripSolventComp, "toolStripSolventComp");
      this.toolStripSolventComp.BackgroundImage = null;
      this.toolStripSolventComp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripSolventComp.Image = ChrRuntime.Properties.Resources.Mix;
      this.toolStripSolventComp.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
      this.toolStripSolventComp.Name = "toolStripSolventComp";
      this.toolStripSolventComp.Click += new System.EventHandler(this.MixSolvents);

      this.ZoomTSMenuItem.AccessibleDescription = null;
      this.ZoomTSMenuItem.AccessibleName = null;
      resources.ApplyResources(this.ZoomTSMenuItem, "ZoomTSMenuItem");
      this.ZoomTSMenuItem.BackgroundImage = null;
      this.ZoomTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.ZoomTSMenuItem.Image = ChrRuntime.Properties.Resources.VisualZoom;
      this.ZoomTSMenuItem.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
      this.ZoomTSMenuItem.Name = "ZoomTSMenuItem";

      this.SolvALabel.AccessibleDescription = null;
      this.SolvALabel.AccessibleName = null;
      resources.ApplyResources(this.SolvALabel, "SolvALabel");
      this.SolvALabel.Font = null;
      this.SolvALabel.Name = "SolvALabel";

      this.SolvBLabel.AccessibleDescription = null;
      this.SolvBLabel.AccessibleName = null;
      resources.ApplyResources(this.SolvBLabel, "SolvBLabel");
      this.SolvBLabel.Font = null;
      this.SolvBLabel.Name = "SolvBLabel";

      this.SolvCLabel.AccessibleDescription = null;
      this.SolvCLabel.AccessibleName = null;
      resources.ApplyResources(this.SolvCLabel, "SolvCLabel");
      this.SolvCLabel.Font = null;
      this.SolvCLabel.Name = "SolvCLabel";

      this.SolvDLabel.AccessibleDescription = null;
      this.SolvDLabel.AccessibleName = null;
      resources.ApplyResources(this.SolvDLabel, "SolvDLabel");
      this.SolvDLabel.Font = null;
      this.SolvDLabel.Name = "SolvDLabel";

      this.SolventsGroupBox.AccessibleDescription = null;
      this.SolventsGroupBox.AccessibleName = null;
      resources.ApplyResources(this.SolventsGroupBox, "SolventsGroupBox");
      this.SolventsGroupBox.BackgroundImage = null;
      this.SolventsGroupBox.Controls.Add(this.SolvDPanel);
      this.SolventsGroupBox.Controls.Add(this.SolvCPanel);
      this.SolventsGroupBox.Controls.Add(this.SolvBPanel);
      this.SolventsGroupBox.Controls.Add(this.SolvAPanel);
      this.SolventsGroupBox.Controls.Add(this.SolvALabel);
      this.SolventsGroupBox.Controls.Add(this.SolvDLabel);
      this.SolventsGroupBox.Controls.Add(this.SolvCLabel);
      this.SolventsGroupBox.Controls.Add(this.SolvBLabel);
      this.SolventsGroupBox.Font = null;
      this.SolventsGroupBox.ForeColor = System.Drawing.SystemColors.ControlText;
      this.SolventsGroupBox.Name = "SolventsGroupBox";
      this.SolventsGroupBox.TabStop = false;

      this.SolvDPanel.AccessibleDescription = null;
      this.SolvDPanel.AccessibleName = null;
      resources.ApplyResources(this.SolvDPanel, "SolvDPanel");
      this.SolvDPanel.BackgroundImage = null;
      this.SolvDPanel.Font = null;
      this.SolvDPanel.Name = "SolvDPanel";

      this.SolvCPanel.AccessibleDescription = null;
      this.SolvCPanel.AccessibleName = null;
      resources.ApplyResources(this.SolvCPanel, "SolvCPanel");
      this.SolvCPanel.BackgroundImage = null;
      this.SolvCPanel.Font = null;
      this.SolvCPanel.Name = "SolvCPanel";

      this.SolvBPanel.AccessibleDescription = null;
      this.SolvBPanel.AccessibleName = null;
      resources.ApplyResources(this.SolvBPanel, "SolvBPanel");
      this.SolvBPanel.BackgroundImage = null;
      this.SolvBPanel.Font = null;
      this.SolvBPanel.Name = "SolvBPanel";

      this.SolvAPanel.AccessibleDescription = null;
      this.SolvAPanel.AccessibleName = null;
      resources.ApplyResources(this.SolvAPanel, "SolvAPanel");
      this.SolvAPanel.BackgroundImage = null;
      this.SolvAPanel.Font = null;
      this.SolvAPanel.Name = "SolvAPanel";

      this.runtimeLabel.AccessibleDescription = null;
      this.runtimeLabel.AccessibleName = null;
      resources.ApplyResources(this.runtimeLabel, "runtimeLabel");
      this.runtimeLabel.Font = null;
      this.runtimeLabel.ForeColor = System.Drawing.SystemColors.ControlText;
      this.runtimeLabel.Name = "runtimeLabel";

      this.pressureLabel.AccessibleDescription = null;
      this.pressureLabel.AccessibleName = null;
      resources.ApplyResources(this.pressureLabel, "pressureLabel");
      this.pressureLabel.Font = null;
      this.pressureLabel.ForeColor = System.Drawing.SystemColors.ControlText;
      this.pressureLabel.Name = "pressureLabel";

      this.flowLabel.AccessibleDescription = null;
      this.flowLabel.AccessibleName = null;
      resources.ApplyResources(this.flowLabel, "flowLabel");
      this.flowLabel.Font = null;
      this.flowLabel.ForeColor = System.Drawing.SystemColors.ControlText;
      this.flowLabel.Name = "flowLabel";

      this.CommandBoxCM.AccessibleDescription = null;
      this.CommandBoxCM.AccessibleName = null;
      resources.ApplyResources(this.CommandBoxCM, "CommandBoxCM");
      this.CommandBoxCM.BackgroundImage = null;
      this.CommandBoxCM.Font = null;
      this.CommandBoxCM.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.ClearCommandBoxTSMenuItem,
        this.StopCommandDisplayTSMenuItem});
      this.CommandBoxCM.Name = "CommandBoxCM";

      this.ClearCommandBoxTSMenuItem.AccessibleDescription = null;
      this.ClearCommandBoxTSMenuItem.AccessibleName = null;
      resources.ApplyResources(this.ClearCommandBoxTSMenuItem, "ClearCommandBoxTSMenuItem");
      this.ClearCommandBoxTSMenuItem.BackgroundImage = null;
      this.ClearCommandBoxTSMenuItem.Name = "ClearCommandBoxTSMenuItem";
      this.ClearCommandBoxTSMenuItem.ShortcutKeyDisplayString = null;
      this.ClearCommandBoxTSMenuItem.Click += new System.EventHandler(this.OnClearCommandBox);

      this.StopCommandDisplayTSMenuItem.AccessibleDescription = null;
      this.StopCommandDisplayTSMenuItem.AccessibleName = null;
      resources.ApplyResources(this.StopCommandDisplayTSMenuItem, "StopCommandDisplayTSMenuItem");
      this.StopCommandDisplayTSMenuItem.BackgroundImage = null;
      this.StopCommandDisplayTSMenuItem.Name = "StopCommandDisplayTSMenuItem";
      this.StopCommandDisplayTSMenuItem.ShortcutKeyDisplayString = null;
      this.StopCommandDisplayTSMenuItem.Click += new System.EventHandler(this.OnStopCommandsClicked);

      this.ControlStatus.AccessibleDescription = null;
      this.ControlStatus.AccessibleName = null;
      resources.ApplyResources(this.ControlStatus, "ControlStatus");
      this.ControlStatus.BackgroundImage = null;
      this.ControlStatus.Font = null;
      this.ControlStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.DisplayCommandList,
        this.DeviceStatusLabel,
        this.InitStatus});
      this.ControlStatus.Name = "ControlStatus";
      this.ControlStatus.SizingGrip = false;

      this.DisplayCommandList.AccessibleDescription = null;
      this.DisplayCommandList.AccessibleName = null;
      resources.ApplyResources(this.DisplayCommandList, "DisplayCommandList");
      this.DisplayCommandList.BackgroundImage = null;
      this.DisplayCommandList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.DisplayCommandList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.ShowAnswers,
        this.ShowAsCommands});
      this.DisplayCommandList.Image = ChrRuntime.Properties.Resources.ArrowDown;
      this.DisplayCommandList.Name = "DisplayCommandList";
      this.DisplayCommandList.ButtonClick += new System.EventHandler(this.OnToogleCommandDisplay);

      this.ShowAnswers.AccessibleDescription = null;
      this.ShowAnswers.AccessibleName = null;
      resources.ApplyResources(this.ShowAnswers, "ShowAnswers");
      this.ShowAnswers.BackgroundImage = null;
      this.ShowAnswers.Checked = true;
      this.ShowAnswers.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ShowAnswers.Name = "ShowAnswers";
      this.ShowAnswers.ShortcutKeyDisplayString = null;
      this.ShowAnswers.Click += new System.EventHandler(this.OnShowAnswerClick);

      this.ShowAsCommands.AccessibleDescription = null;
      this.ShowAsCommands.AccessibleName = null;
      resources.ApplyResources(this.ShowAsCommands, "ShowAsCommands");
      this.ShowAsCommands.BackgroundImage = null;
      this.ShowAsCommands.Name = "ShowAsCommands";
      this.ShowAsCommands.ShortcutKeyDisplayString = null;
      this.ShowAsCommands.Click += new System.EventHandler(this.OnDisplayRealCommands);

      this.DeviceStatusLabel.AccessibleDescription = null;
      this.DeviceStatusLabel.AccessibleName = null;
      resources.ApplyResources(this.DeviceStatusLabel, "DeviceStatusLabel");
      this.DeviceStatusLabel.BackColor = System.Drawing.SystemColors.Control;
      this.DeviceStatusLabel.BackgroundImage = null;
      this.DeviceStatusLabel.Name = "DeviceStatusLabel";
      this.DeviceStatusLabel.Spring = true;

      this.InitStatus.AccessibleDescription = null;
      this.InitStatus.AccessibleName = null;
      resources.ApplyResources(this.InitStatus, "InitStatus");
      this.InitStatus.Name = "InitStatus";
      this.InitStatus.Style = System.Windows.Forms.ProgressBarStyle.Marquee;

      this.RuntimeDisplayPanel.AccessibleDescription = null;
      this.RuntimeDisplayPanel.AccessibleName = null;
      resources.ApplyResources(this.RuntimeDisplayPanel, "RuntimeDisplayPanel");
      this.RuntimeDisplayPanel.BackgroundImage = null;
      this.RuntimeDisplayPanel.Font = null;
      this.RuntimeDisplayPanel.Name = "RuntimeDisplayPanel";

      this.PressureDiplayPanel.AccessibleDescription = null;
      this.PressureDiplayPanel.AccessibleName = null;
      resources.ApplyResources(this.PressureDiplayPanel, "PressureDiplayPanel");
      this.PressureDiplayPanel.BackgroundImage = null;
      this.PressureDiplayPanel.Font = null;
      this.PressureDiplayPanel.Name = "PressureDiplayPanel";

      this.FlowDiplayPanel.AccessibleDescription = null;
      this.FlowDiplayPanel.AccessibleName = null;
      resources.ApplyResources(this.FlowDiplayPanel, "FlowDiplayPanel");
      this.FlowDiplayPanel.BackgroundImage = null;
      this.FlowDiplayPanel.Font = null;
      this.FlowDiplayPanel.Name = "FlowDiplayPanel";

      this.NoVisualizationControlsPanel.AccessibleDescription = null;
      this.NoVisualizationControlsPanel.AccessibleName = null;
      resources.ApplyResources(this.NoVisualizationControlsPanel, "NoVisualizationControlsPanel");
      this.NoVisualizationControlsPanel.BackgroundImage = null;
      this.NoVisualizationControlsPanel.Controls.Add(this.FlowDiplayPanel);
      this.NoVisualizationControlsPanel.Controls.Add(this.PressureDiplayPanel);
      this.NoVisualizationControlsPanel.Controls.Add(this.RuntimeDisplayPanel);
      this.NoVisualizationControlsPanel.Controls.Add(this.flowLabel);
      this.NoVisualizationControlsPanel.Controls.Add(this.pressureLabel);
      this.NoVisualizationControlsPanel.Controls.Add(this.runtimeLabel);
      this.NoVisualizationControlsPanel.Controls.Add(this.SolventsGroupBox);
      this.NoVisualizationControlsPanel.Font = null;
      this.NoVisualizationControlsPanel.Name = "NoVisualizationControlsPanel";

      this.OutputChannelTC.AccessibleDescription = null;
      this.OutputChannelTC.AccessibleName = null;
      resources.ApplyResources(this.OutputChannelTC, "OutputChannelTC");
      this.OutputChannelTC.BackgroundImage = null;
      this.OutputChannelTC.Font = null;
      this.OutputChannelTC.Multiline = true;
      this.OutputChannelTC.Name = "OutputChannelTC";
      this.OutputChannelTC.SelectedIndex = 0;

      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Control;
      this.BackgroundImage = null;
      this.Controls.Add(this.NoVisualizationControlsPanel);
      this.Controls.Add(this.ControlStatus);
      this.Controls.Add(this.OutputChannelTC);
      this.Controls.Add(this.ControltoolStrip);
      this.Font = null;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ControlForm";
      this.TopMost = true;
      this.Load += new System.EventHandler(this.OnFormLoad);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
      this.Resize += new System.EventHandler(this.OnResize);
      this.ControltoolStrip.ResumeLayout(false);
      this.ControltoolStrip.PerformLayout();
      this.SolventsGroupBox.ResumeLayout(false);
      this.SolventsGroupBox.PerformLayout();
      this.CommandBoxCM.ResumeLayout(false);
      this.ControlStatus.ResumeLayout(false);
      this.ControlStatus.PerformLayout();
      this.NoVisualizationControlsPanel.ResumeLayout(false);
      this.NoVisualizationControlsPanel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

  //--------------------------------------------------------\\
  }
  //####################################################################\\
}
