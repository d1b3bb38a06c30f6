/*
 * Runtime drives a conductivity detector for a host program through RuntimePlugIn overrides, with
 * DeviceControl doing the device talk. OnLoadConfiguration picks a serial port or a data source
 * file, and OnInitializeDevices connects and pushes four stored settings. Each reply comes back
 * through _Control_OnCommanProcessed, which counts down the pending replies and raises
 * CallDeviceInitFinished once. Method functions at time zero are collected during the preview
 * transmit and replayed at acquisition start through OnPerfromLCFunk. Toolbar buttons on the
 * control form open dialogs that edit the same cached settings and send them to the device.
 */
using System;
using System.Xml;
using ChrPlug;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ConductivityControl
{
  public class Runtime : RuntimePlugIn
  {
    /// <summary>
    /// Holds one LC function call (time, function code, parameters) captured during preview so it
    /// can be replayed when acquisition starts.
    /// </summary>
    private class CommandStore
    {
      public float fTime;
      public int Function;
      public List<float> Parameter;
      public CommandStore(float fTime, int Function, List<float> Parameter)
      {
        this.fTime = fTime;
        this.Function = Function;
        this.Parameter = Parameter;
      }
    }
    /// <summary>
    /// Cached device settings. They hold these defaults until OnInitializeDevices copies the
    /// configuration, and afterwards LC functions and the toolbar dialogs keep them current; the
    /// dialogs open with these values.
    /// </summary>
    int         _nTemperature = 20;
    int         _nRange = 4;
    Form        _ControlForm;
    ConfigurationData _Config;
    DeviceControl _Control;
    /// <summary>
    /// Number of device replies still expected after initialization; _bInitSend makes
    /// CallDeviceInitFinished fire at most once for the life of this instance.
    /// </summary>
    int         _nInitializeCount;
    bool        _bInitSend;
    bool		    _bVisualizationAvailable;
    /// <summary>
    /// Stays null until a preview transmit begins; while null, OnAcquisitionStart replays nothing.
    /// </summary>
    List<CommandStore>        IntitCommands;
    string						  _DataSourceFile;
    bool                  _bAutoZero;
    bool                  _bReverse;

    public Runtime()
    {
      _Control = new DeviceControl();
      _Control.OnCommanProcessed += new DeviceControl.CommanProcessed(_Control_OnCommanProcessed);
      _Control.OnCommunication   += new DeviceControl.Communication(_Control_OnCommunication);

      _Config = new ConfigurationData();
      _nInitializeCount = 0;
      _bInitSend = false;
		  _bVisualizationAvailable = false;
      IntitCommands = null;
    }

    void _Control_OnCommunication(DeviceControl ctrl, string Data)
    {
      // Raw device traffic is passed to the host tagged with the device name "S 3315".
      this.CallDeviceOutput(Data, "S 3315");
    }

    void _Control_OnCommanProcessed(DeviceControl ctrl, S3315Command cmd)
    {
      string strValue = null;
      // A timeout or any other unprocessed status is reported with the command text appended, and
      // the reply still counts toward initialization below.
      if (cmd.CommandStatus == S3315Command.Status.TimeOut)
        CallDeviceError(Properties.Resources.TimeOutError + cmd.Command);
      else if (cmd.CommandStatus != S3315Command.Status.Processed)
        CallDeviceError(Properties.Resources.CommandError + cmd.Command);
      else if (cmd.CommandStatus == S3315Command.Status.Processed)
      {
        strValue = cmd.Parameter;
        // A returned parameter is read back into the controller for range, reverse or temperature
        // queries.
        if (strValue != null)
        {
          if (cmd.Command.Contains("SRNG"))
            ctrl.GetRange(strValue);
          else if (cmd.Command.Contains("SRVS"))
            ctrl.GetReverse(strValue);
          else if (cmd.Command.Contains("STMP"))
            ctrl.GetTemperature(strValue);
        }
        else if (cmd.Tag != null && cmd.AnswerContainsValue && cmd.Tag != cmd.AnswerValue)
        {
          if (cmd.Command.Contains("GRNG"))
            ctrl.SetRange(Int32.Parse(cmd.Tag));
          if (cmd.Command.Contains("GRVS"))
            ctrl.SetReverse(cmd.Tag == "1");
          if (cmd.Command.Contains("GTMP"))
            ctrl.SetTemperature(Int32.Parse(cmd.Tag));
        }
      }
      // Every reply lowers the count, clamped at zero. Example: after initialization the count is
      // 4, and the fourth reply brings it to 0 and fires init finished.
      _nInitializeCount = Math.Max(0, _nInitializeCount = _nInitializeCount - 1);
      if (_nInitializeCount == 0 && !_bInitSend)
      {
        _bInitSend = true;
        CallDeviceInitFinished();
      }
    }

    public override void OnLoadConfiguration(XmlDocument Configuration)
    {
			_DataSourceFile = null;
      // _DataSourceFile is cleared first so a reload without a matching node falls back to the
      // port.
      _Config.Load(Configuration, true);
			// Any error while scanning, such as a node lacking a Parameter attribute, ends the
			// scan silently and leaves the port in use.
			try
			{
        // When an ADC source plug-in names the configured port, its Location file is connected in
        // place of the port.
        XmlNodeList Nodes = Configuration.SelectNodes("ChromStarConfiguration/ADCSource/PlugIn");
				foreach (XmlNode node in Nodes)
				{
          // The port number must stand alone, so it does not match inside a longer one (for
          // example 1 within 11); the first matching node wins.
          if (System.Text.RegularExpressions.Regex.IsMatch(node.Attributes["Parameter"].InnerText, @"(?<!\d)" + _Config.Port + @"(?!\d)"))
          {
            _DataSourceFile = node.Attributes["Location"].InnerText;
            break;
          }
				}
			}
			catch (Exception) { }

	    // Only changes the toolbar height reported by OnInitializeDeviceControlForm.
	    _bVisualizationAvailable = Configuration.SelectSingleNode("ChromStarConfiguration/Visualization") != null;
    }



    public override bool IsDeviceControler{get{return true;}}

    public override void OnClose()
    {
      _Control.Disconnect();
    }

    public override void OnInitializeDevices()
    {
      try
      {
		    if (_DataSourceFile == null)
          _Control.Connect(_Config.Port);
        else
          _Control.Connect(_DataSourceFile);

        // Each setting is cached before it is sent, so the dialogs and later LC functions start
        // from the configured values.
        _bAutoZero = _Config.Autozero;
        _Control.SetAutoseto(_Config.Autozero);

        _bReverse = _Config.Reverse;
        _Control.SetReverse(_Config.Reverse);

        _nTemperature = _Config.Temperature;
        _Control.SetTemperature(_Config.Temperature);
        
        _nRange = _Config.Range;
        _Control.SetRange(_Config.Range);

        // One reply is expected for each of the four setters above. Because the count is added
        // rather than assigned, repeat calls accumulate.
        _nInitializeCount += 4;
      }
      catch (Exception exp)
      {
        // If connecting throws, the count is not raised, and only a message box reports it.
        MessageBox.Show(Properties.Resources.PortOpenError + exp.Message);
      }
    }

    public override void OnBeginPreviewLCFunctionTransmit()
    {
      // A fresh list drops the commands gathered in any earlier preview.
      IntitCommands = new List<CommandStore>();
    }

    public override void OnPreviewLCFunctionOnMethodInit(float Time, int nFunctionTyp, List<float> Parameter)
    {
      // Only time-zero calls whose code matches a LCExtenstionCommand value are kept; the
      // Parameter list is stored as given, not copied.
      if (Time == 0)
      {
        foreach (Configurator.LCExtenstionCommand c in Enum.GetValues(typeof(Configurator.LCExtenstionCommand)))
          if ((int)c == nFunctionTyp)
          {
            IntitCommands.Add(new CommandStore(Time, nFunctionTyp, Parameter));
            break;
          }
      }
    }

    public override void OnEndPreviewLCFunctionTransmit()
    {
    }

    public override void OnAcquisitionStart()
    {
      // Replays the stored calls in order, passing true for every call but the last.
      if (IntitCommands != null)
        for (int i = 0; i < IntitCommands.Count; i++)
          OnPerfromLCFunk(IntitCommands[i].fTime, IntitCommands[i].Function, IntitCommands[i].Parameter, i < IntitCommands.Count - 1);
    }


    public override void OnPerfromLCFunk(float CurrentTime, int nFunctionTyp, List<float> Parameter, bool bNextParamerHaveTheTime)
    {
      // Placeholder only; Command is used just when bFound is set.
      Configurator.LCExtenstionCommand Command = Configurator.LCExtenstionCommand.Autozero;
      bool bFound = false;
      foreach (Configurator.LCExtenstionCommand c in Enum.GetValues(typeof(Configurator.LCExtenstionCommand)))
        if (nFunctionTyp == (int)c)
        {
          bFound = true;
          Command = c;
          break;
        }
      if (bFound == true)
      {
        try
        {
          // Parameter[0] is truncated to int, so 2.7 becomes range 2, and any nonzero value turns
          // autozero or reverse on. An empty list throws, and the catch ignores it, as it does
          // unknown codes.
          switch (Command)
          {
            case Configurator.LCExtenstionCommand.Autozero:
              _bAutoZero = (int)Parameter[0] == 0 ? false : true;
              _Control.SetAutoseto(_bAutoZero);
              break;
            case Configurator.LCExtenstionCommand.Range:
              _nRange = (int)Parameter[0];
              _Control.SetRange(_nRange);
              break;
            case Configurator.LCExtenstionCommand.Reverse:
              _bReverse = (int)Parameter[0] == 0 ? false : true;
              _Control.SetReverse(_bReverse);
              break;
            case Configurator.LCExtenstionCommand.Temperature:
              _nTemperature = (int)Parameter[0];
              _Control.SetTemperature(_nTemperature);
              break;
          }
        }
        catch (Exception) { }
      }
    }

    /// <summary>
    /// Finds the host's "ControltoolStrip", takes it off the form, and makes sure it starts with a
    /// label. It then builds a detector strip with four dialog buttons and adds both strips back,
    /// the new one first. It returns 0 when that strip is absent.
    /// </summary>
    public override int OnInitializeDeviceControlForm(Form ControlForm)
    {
      ToolStrip originalStrip = null;
      _ControlForm = ControlForm;
      foreach (Control c in ControlForm.Controls)
      {
        if (c.Name == "ControltoolStrip")
          originalStrip = c as ToolStrip;
      }
      if (originalStrip == null)
        return 0;
      ControlForm.Controls.Remove(originalStrip);
      try
      {
        // On an empty strip Items[0] throws, and the strip is left without a label.
        if (originalStrip.Items[0] as ToolStripLabel == null)
          originalStrip.Items.Insert(0, new ToolStripLabel(Properties.Resources.Pump));
      }
      catch (Exception) { }
      ToolStrip toolStrip = new ToolStrip();
      toolStrip.Dock = DockStyle.Top;
      toolStrip.GripStyle = ToolStripGripStyle.Hidden;

      toolStrip.Items.Add(new ToolStripLabel(Properties.Resources.ConductivityDetector));
      ToolStripButton button = new ToolStripButton(Properties.Resources.AutozeroToolTip, Properties.Resources.Autozero);
      button.DisplayStyle = ToolStripItemDisplayStyle.Image;
      // Each button gets 2 extra pixels of left margin.
      button.Margin = new Padding(button.Margin.Left + 2, button.Margin.Top, button.Margin.Right, button.Margin.Bottom);
      button.Click += new EventHandler(OnAutozeroClick);
      toolStrip.Items.Add(button);

      button = new ToolStripButton(Properties.Resources.RangeToolTip, Properties.Resources.Range);
      button.DisplayStyle = ToolStripItemDisplayStyle.Image;
      button.Margin = new Padding(button.Margin.Left + 2, button.Margin.Top, button.Margin.Right, button.Margin.Bottom);
      button.Click += new EventHandler(OnSetRangeClick);
      toolStrip.Items.Add(button);

      button = new ToolStripButton(Properties.Resources.ReverseToolTip, Properties.Resources.Reverse);
      button.DisplayStyle = ToolStripItemDisplayStyle.Image;
      button.Margin = new Padding(button.Margin.Left + 2, button.Margin.Top, button.Margin.Right, button.Margin.Bottom);
      button.Click += new EventHandler(OnReverseClick);
      toolStrip.Items.Add(button);

      button = new ToolStripButton(Properties.Resources.TemperatureToolTip, Properties.Resources.Temperature);
      button.DisplayStyle = ToolStripItemDisplayStyle.Image;
      button.Margin = new Padding(button.Margin.Left + 2, button.Margin.Top, button.Margin.Right, button.Margin.Bottom);
      button.Click += new EventHandler(OnSetTemperature);
      toolStrip.Items.Add(button);

      ControlForm.Controls.Add(toolStrip);
      ControlForm.Controls.Add(originalStrip);
      // Example: a strip 25 high returns 25 when a visualization is configured and 20 otherwise.
      return toolStrip.Height-(_bVisualizationAvailable?0:5); 
    }

    /// <summary>
    /// Each toolbar handler opens its dialog on the cached value, and only on OK stores the new
    /// value and sends it to the device; a cancel changes nothing.
    /// </summary>
    private void OnSetTemperature(Object sender, EventArgs e)
    {
      TemperatureForm dialog = new TemperatureForm();
      dialog.Temperature = _nTemperature;
      if(dialog.ShowDialog(_ControlForm) == DialogResult.OK)
      {
        _nTemperature = dialog.Temperature;
        _Control.SetTemperature(_nTemperature);
      }
    }

    private void OnReverseClick(object sender, EventArgs e)
    {
      YesNoForm dialog = new YesNoForm();
      dialog.SetTitleName(Properties.Resources.ReverseToolTip);
      // The yes/no dialog edits a boolean setting, titled by the same tooltip text as its button.
      dialog.Value = _bReverse;
      if (dialog.ShowDialog(_ControlForm) == DialogResult.OK)
      {
        _bReverse = dialog.Value;
        _Control.SetReverse(_bReverse);
      }
    }

    private void OnSetRangeClick(object sender, EventArgs e)
    {
      RangeForm dialog = new RangeForm();
      dialog.Range = _nRange;
      if (dialog.ShowDialog(_ControlForm) == DialogResult.OK)
      {
        _nRange = dialog.Range;
        _Control.SetRange(_nRange);
      }
    }

    private void OnAutozeroClick(object sender, EventArgs e)
    {
      YesNoForm dialog = new YesNoForm();
      dialog.SetTitleName(Properties.Resources.AutozeroToolTip);
      dialog.Value = _bAutoZero;
      if (dialog.ShowDialog(_ControlForm) == DialogResult.OK)
      {
        _bAutoZero = dialog.Value;
        _Control.SetAutoseto(_bAutoZero);
      }
    }
  }
}
