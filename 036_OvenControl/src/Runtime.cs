using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using ChrPlug;

namespace OvenControl
{
  public class Runtime : RuntimePlugIn
  {
    ConfigurationData _Config;
    OvenDriverInterface _Oven;
    float _fCurrentTemperature;
    float _fSetTemperature;
    Form _Main;
    Form _DeviceControlForm;
    ToolStripButton _TempButton;


    public Runtime()
    {
      _Config = new ConfigurationData();
      _Oven = null;
      _TempButton = null;
    }

    /// <summary>
    /// Diese Methode legt fest, ob die Plug-In DLL als Geräteansteuerung verwendet wird
    /// </summary>
    public override bool IsDeviceControler
    {
      get
      {
        return true;
      }
    }

    public override void OnLoadConfiguration(XmlDocument Configuration)
    {
      _Config.Load(Configuration);
      try
      {
        // Loading the driver and attaching the three handlers share one try block. If any step
        // throws, _Oven is set to null, and every later call that checks _Oven treats the oven as
        // absent.
        _Oven = new OvenControler(_Config.DriverLocation).Driver;

        _Oven.OnDeviceSend += new OvenDriverInterface.DeviceSend(_Oven_OnDeviceSend);
        _Oven.OnTemperatureChanged += new OvenDriverInterface.TemperatureChanged(OnTemperatureChanged);
        _Oven.OnDeviceError += new OvenDriverInterface.DeviceSend(OnDriverError);
       
      }
      catch (Exception ex)
      {
        MessageBox.Show(Properties.Resource.DriverLoadFailed + ex.Message,
            Properties.Resource.MessageBoxTitle,
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);

        _Oven = null;
      }
    }

    private void OnDriverError(string DeviceCommunication)
    {
      CallDeviceError(DeviceCommunication);
    }

    void OnTemperatureChanged(float fNewTemperature)
    {
      // The label is refreshed only when the reported value actually changes, so repeated readings
      // of the same temperature do not trigger display updates.
      if (_fCurrentTemperature != fNewTemperature)
      {
        _fCurrentTemperature = fNewTemperature;
        CallUpdateVisualization(_Config.IsVisualizationLabelID, _fCurrentTemperature.ToString() + " °C");
      }
    }

    void _Oven_OnDeviceSend(string DeviceCommunication)
    {
      CallDeviceOutput(DeviceCommunication, Properties.Resource.OvenChannel);
    }

    /// <summary>
    /// Dieser Methode wird beim initialisieren der Geraete im Kraftwerk aufgerufen.
    /// </summary>
    public override void OnInitializeDevices()
    {
      // With no driver loaded, the failure is written to the oven channel and raised as a device
      // error. CallDeviceInitFinished still runs on every path, so the host is always told that
      // initialization ended.
      if (_Oven != null)
      {
        try
        {
          _Oven.Open(_Config.DriverParameter);
          // The initial temperature is sent only after Open succeeds. If Open throws,
          // SetTemperatire is skipped and _fSetTemperature keeps its previous value.
          SetTemperatire(_Config.InitTemperature);
        }
        catch (Exception ex)
        {
          CallDeviceOutput(Properties.Resource.InitFailed + ex.Message + "\n", Properties.Resource.OvenChannel);
          CallDeviceError(Properties.Resource.InitFailed + ex.Message);
        }
      }
      else
      {
        CallDeviceOutput("Oven Driver not loaded!\n", Properties.Resource.OvenChannel);
        CallDeviceError("Oven Driver not loaded!");
      }
      CallDeviceInitFinished();
    }

    /// <summary>
    /// Mit dieser Methode kann das Plug-In ein Geraet die Verbindung schliessen
    /// </summary>
    public override void OnClose()
    {
      if (_Oven != null)
      {
        _Oven.Close();
      }
    }
    
    /// <summary>
    /// The target is stored before it is sent to the driver. If the driver throws, _fSetTemperature
    /// already holds the new value and the target label is not updated. If _Oven is null,
    /// nothing is done.
    /// </summary>
    void SetTemperatire(float fValue)
    {
      if (_Oven == null)
        return;
      _fSetTemperature = fValue;
      _Oven.SetTemperature(fValue);
      CallUpdateVisualization(_Config.IdealVisualizationLabelID, fValue.ToString() + " °C");
    }

    #region Allgemeine Plug-In Methoden

    /// <summary>
    /// Übergibt der Geräteansteuerung das Hauptfenster von WinControl
    /// </summary>
    /// <param name="MDIForm">Das Hauptfenster</param>
    public override void OnInizialize(Form MDIForm)
    {
      _Main = MDIForm;
    }

    /// <summary>
    /// Diese Methode wird vor jeder Messung aufgerufen, mit ihr ist es möglich eine Messung zu unterbinden.
    /// </summary>
    public override bool OnStartMethod()
    {
      // Math.Sqrt(Math.Pow(x, 2)) is the absolute difference, so a run only asks for confirmation
      // when set and current differ by more than 1 °C. For example, set 40 and current 38.5 gives
      // 1.5 and the dialog appears, while 40 against 39.2 gives 0.8 and the run starts without
      // asking.
      if (Math.Sqrt(Math.Pow((_fSetTemperature - _fCurrentTemperature), 2)) > 1)
      {
        if (MessageBox.Show(_Main, Properties.Resource.TemperatureDiff + _fSetTemperature.ToString() + "°C" +
          Properties.Resource.TemperatureDiff1 + _fCurrentTemperature.ToString() + "°C" +
          Properties.Resource.TemperatureDiff2,
          Properties.Resource.MessageBoxTitle,
          MessageBoxButtons.YesNo,
          MessageBoxIcon.Question) == DialogResult.Yes)
        {
          return true;
        }
        return false;
      }
      return true;
    }

    /// <summary>
    ///  Wird beim Start einer Messung aufgerufen.
    /// </summary>
    public override void OnAcquisitionStart()
    {
      // The temperature logged is the last value the driver reported, not the target.
      CannAddStringToAuditTrail(Properties.Resource.OvenTemperature + _fCurrentTemperature.ToString() + "°C");
    }

    /// <summary>
    /// Wird nach der Initialisierung der Geräte und nach einer Messung aufgerufen.
    /// </summary>
    public override void OnAcquisitionStop()
    {
      CannAddStringToAuditTrail(Properties.Resource.OvenTemperature + _fCurrentTemperature.ToString() + "°C");
    }
    #endregion

    #region DeviceControl

    /// <summary>
    /// Wird nach dem Initaisieren der Geraete im Kraftwerk aufgerufen.
    /// </summary>
    public override int OnInitializeDeviceControlForm(Form DeviceControl)
    {
      ToolStrip toolStrip = null;
      _DeviceControlForm = DeviceControl;

      // Toolbar im Geräteansteuerung-Fenster holen 
      foreach (Control c in DeviceControl.Controls)
      {
        // The toolbar is found by its control name among the form's direct children only. If there
        // is more than one match, the last one wins.
        if (c.Name == "ControltoolStrip")
          toolStrip = c as ToolStrip;
      }
      // If there is no toolbar, no button is added, and the oven can then only be set at startup
      // or by method steps.
      if (toolStrip == null)
        return 0;

      // Mit dem Bild für den Temperatur Button einen Button erzeugen
      _TempButton = new ToolStripButton(Images.ColumnOvenButton);
      _TempButton.Margin = new Padding(10, 3, 3, 3);
      _TempButton.Click += new EventHandler(OnSetTemperatureClicked);

      // Button der ToolStrip hinzufügen.
      toolStrip.Items.Add(_TempButton);

      return 0;
    }

    void OnSetTemperatureClicked(object sender, EventArgs e)
    {
      SetTemperatureDlg dlgSetTemperature = new SetTemperatureDlg();
      // The dialog opens with the current target value, and a new value is applied only when it is
      // confirmed with OK.
      dlgSetTemperature.Temperature = _fSetTemperature;
      if (dlgSetTemperature.ShowDialog(_DeviceControlForm) == DialogResult.OK)
      {
        SetTemperatire(dlgSetTemperature.Temperature);
      }
    }
    #endregion

    #region Recipe

    /// <summary>
    /// Wird während des Ausführen einer Programmzeile aufgerufen. 
    /// Die Geräteansteuerung kann ein Rezeptkommando registrieren in der Funktion CallPerformLCStep muss dann der eigentlich Funktionstyp
    /// als negative Zahl übergeben werden. Die Geräteansteuerung hat aber auch die Möglichkeit eigene Rezeptkommandos zu definieren dies
    /// geschieht indem mittels CallPerformLCStep ein Funktionstyp Definiert wird und dazu der Name dieses selbst erzeugten Befehls wird
    /// dann später auch im Funktionsnamen von OnPerfromLCFunk als der Parameter Function auftauchen. Als Funktionstyp sollte bei einem 
    /// eigenen Kommando eine positive Zahl übergeben werden. Eigene Kommandos müssen als Parameter einen individuellen Befehl haben z.B. bei
    /// WinLC ein Gerät kann mittels ## eigenen Rezeptkommandos registrieren.
    /// </summary>
    /// <param name="CurrentTime">Zeit in Minuten. Zeile in dem die Funktion gestartet wurde</param>
    /// <param name="nFunctionTyp">Der einzelne Funktionstyp. Im Engineering Mode gibt es diese für jede Gerätunterklasse unterschiedliche Nummer.</param>
    /// <param name="Parameter"> Die Parameter bei der Erkennung wird nur der der Parameter übergeben </param>
    /// <param name="bNextParamerHaveTheTime">Drückt aus dass in der Parameter Liste der nächste Eintrag die Zeit der nächsten Zeile ist.</param>
    public override void OnPerfromLCFunk(float CurrentTime, int nFunctionTyp, List<float> Parameter, bool bNextParamerHaveTheTime)
    {
      // Only function type 7000 is handled, and its first parameter is the target temperature. A
      // step with an empty parameter list is ignored, and extra parameters are not read.
      if (nFunctionTyp == 7000)
      {
        if (Parameter.Count > 0)
        {
          SetTemperatire(Parameter[0]);
        }
      }
    }
    #endregion
  }
}
