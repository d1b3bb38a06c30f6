namespace ChrRuntime
{
  using System;
  using System.Drawing;
  using System.IO;
  using Microsoft.Win32;

  /// <summary>
  /// Klasse zur Steuerung des Programznstands
  /// </summary>
  public partial class StateControler
  {
    private Rectangle _MainBounds;
    private Rectangle _ControlPanelBounds;
    private bool _ControlPanelShow;
    private Rectangle _ControlPanenVisBounds;
    private Rectangle _AdditionalTrackBounds;
    private Rectangle _TimeTableViewBound;
    private Rectangle _SpectrumViewBounds;
    private Rectangle _DADBounds;
    private bool _SpectrumVisible;
    private bool _DADVisible;
    private bool _TimTableVisible;
    private float _VisualizationFPS;
    private Rectangle _StackedAcquisitionBounds;

    /// <summary>
    /// Instanziert einen neuen StateControl gefüllt mit Standardwerten
    /// </summary>
    public StateControler()
    {
      // These are the defaults before any Load: empty bounds and every panel shown.
      // VisualizationFPS stays 0 until Load sets it or falls back to 24.
      this._MainBounds = Rectangle.Empty;
      this._ControlPanelBounds = Rectangle.Empty;
      this._ControlPanelShow = true;
      _StackedAcquisitionBounds = Rectangle.Empty;
      this._AdditionalTrackBounds = Rectangle.Empty;
      this._TimeTableViewBound = Rectangle.Empty;
      this._DADBounds = Rectangle.Empty;
      _SpectrumViewBounds = Rectangle.Empty;
      _ControlPanenVisBounds = Rectangle.Empty;
      _AdditionalTrackBounds = Rectangle.Empty;
      _SpectrumVisible = true;
      _DADVisible = true;
      _ControlPanelShow = true;
      _TimTableVisible = true;
    }

    /// <summary>
    /// Gibt den Konfigurationsnamen anhand des Dateinamens zurück
    /// </summary>
    /// <param name="FileName">Name der Datei deren Programmzustand geladen werden soll </param>
    /// <returns>Konfigurationsname</returns>
    public static string GetConfigurationNameByFileName(string FileName)
    {

      // Only the bare file name becomes the configuration name. For example, a path ending in
      // "Run1.cfg" gives "Run1". A null file name gives null.
      return Path.GetFileNameWithoutExtension(FileName);
    }

    /// <summary>
    /// Speichert aktuellen zustand in Registry ab
    /// </summary>
    /// <param name="ConfigurationName"></param>
    public void Save(string ConfigurationName)
    {
      // A failure while writing is caught and ignored. Values written before it remain in the
      // registry, and later ones are not written.
      try
      {
        // Each configuration has its own subkey under the current user. Save and Load build the
        // same path, so the configuration name must match exactly.
        RegistryKey Key = Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrRuntime\\" + ConfigurationName);
        // Load reads these same value names. Renaming one here but not there leaves previously
        // saved settings unread.
        Key.SetValue("MainForm", this.GetRectangleString(this.MainBounds), RegistryValueKind.String);
        Key.SetValue("StackedAcquisition", this.GetRectangleString(_StackedAcquisitionBounds), RegistryValueKind.String);
        Key.SetValue("ControlForm", this.GetRectangleString(this._ControlPanelBounds), RegistryValueKind.String);
        // Booleans are stored as "True" or "False" from bool.ToString, which bool.Parse in Load
        // reads back.
        Key.SetValue("ControlFromVisible", this._ControlPanelShow.ToString(), RegistryValueKind.String);
        Key.SetValue("ControlFormVisuSize", this.GetRectangleString(_ControlPanenVisBounds), RegistryValueKind.String);
        Key.SetValue("ControlFormVisuFPS", _VisualizationFPS.ToString(), RegistryValueKind.String);
        Key.SetValue("AdditionalTrack", this.GetRectangleString(this._AdditionalTrackBounds), RegistryValueKind.String);
        Key.SetValue("TimeTable", this.GetRectangleString(this._TimeTableViewBound), RegistryValueKind.String);
        Key.SetValue("Spectrum", this.GetRectangleString(this._SpectrumViewBounds), RegistryValueKind.String);
        Key.SetValue("DAD", this.GetRectangleString(this._DADBounds), RegistryValueKind.String);
        Key.SetValue("DADVisible", this._DADVisible.ToString(), RegistryValueKind.String);
        Key.SetValue("SpectrumVisible", this._SpectrumVisible.ToString(), RegistryValueKind.String);
        Key.SetValue("TimeTableViewVisible", this._TimTableVisible.ToString(), RegistryValueKind.String);
        Key.Close();
      }
      catch (Exception e)
      { }

    }

    /// <summary>
    /// Lädt Konfiguration anhand der Konfigurationsvariable und setzt den Zustand
    /// </summary>
    /// <param name="ConfigurationName"></param>
    public void Load(string ConfigurationName)
    {
      // A failure stops loading at that value. Fields read before it keep their new values, the
      // rest keep their current ones, and no exception reaches the caller.
      try
      {
        // CreateSubKey opens the key or creates it empty. An unknown configuration name therefore
        // gets every default below rather than an error.
        RegistryKey Key = Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrRuntime\\" + ConfigurationName);
        // A missing rectangle value is passed to GetRectangleFromString as an empty string.
        _MainBounds = this.GetRectangleFromString((string)Key.GetValue("MainForm", ""));
        _StackedAcquisitionBounds = this.GetRectangleFromString((string)Key.GetValue("StackedAcquisition", ""));
        _ControlPanelBounds = this.GetRectangleFromString((string)Key.GetValue("ControlForm", ""));
        // A missing visibility value defaults to "True", so the panel is shown for a new
        // configuration.
        _ControlPanelShow = bool.Parse((string)Key.GetValue("ControlFromVisible", "True"));
        _ControlPanenVisBounds = this.GetRectangleFromString((string)Key.GetValue("ControlFormVisuSize", ""));
        // A missing refresh rate defaults to 24 frames per second.
        _VisualizationFPS = float.Parse((string)Key.GetValue("ControlFormVisuFPS", "24"));
        _AdditionalTrackBounds = GetRectangleFromString((string)Key.GetValue("AdditionalTrack", ""));
        _TimeTableViewBound = GetRectangleFromString((string)Key.GetValue("TimeTable", ""));
        _SpectrumViewBounds = GetRectangleFromString((string)Key.GetValue("Spectrum", ""));
        _DADBounds = GetRectangleFromString((string)Key.GetValue("DAD", ""));
        _DADVisible = bool.Parse((string)Key.GetValue("DADVisible", "True"));
        _SpectrumVisible = bool.Parse((string)Key.GetValue("SpectrumVisible", "True"));
        _TimTableVisible = bool.Parse((string)Key.GetValue("TimeTableViewVisible", "True"));
        Key.Close();
      }
      catch (Exception e)
      { }

    }



    /// <summary>
    /// Gibt für eine Rectangle einen passenden String zurück
    /// </summary>
    /// <param name="r">Rectangle</param>
    /// <returns>Rectangle in Stringdarstellung</returns>
    public string GetRectangleString(Rectangle r)
    {
      // Load hands this text back to GetRectangleFromString. For example, X=10, Y=20, width 300,
      // height 200 gives "X=10,Y=20,W=300,H=200".
      return "X=" + r.X.ToString() + ",Y=" + r.Y.ToString() + ",W=" + r.Width.ToString() + ",H=" + r.Height.ToString();
    }

    /// <summary>
    /// Formenbereich und Position des Core.Windowslient Windows
    /// </summary>
    public Rectangle MainBounds
    {
      get { return _MainBounds; }
      set { _MainBounds = value; }
    }

    /// <summary>
    /// Fenstergröße und Position des Steuerungsfenster!!
    /// </summary>
    public Rectangle ControlPanelBounds
    {
      get { return _ControlPanelBounds; }
      set { _ControlPanelBounds = value; }
    }

    public bool ControlPanelShow
    {
      get { return _ControlPanelShow; }
      set { _ControlPanelShow = value; }
    }

    /// <summary>
    /// Gibt die BDeckungsfläche des StackedAcquisitionView zurück 
    /// </summary>
    public Rectangle StackedAcquisitionBounds
    {
      get { return _StackedAcquisitionBounds; }
      set { _StackedAcquisitionBounds = value; }
    }


    /// <summary>
    /// Gibt die Fenstergröße der visualisierung im Steuerungsfenster zurück!
    /// </summary>
    public Rectangle ControlPanenVisBounds
    {
      get { return _ControlPanenVisBounds; }
      set { _ControlPanenVisBounds = value; }
    }


    /// <summary>
    /// Gibt die FPS zurück auf der die Messstation Visualsiert!
    /// </summary>
    public float VisualizationFPS
    {
      get { return _VisualizationFPS; }
      set { _VisualizationFPS = value; }
    }

    /// <summary>
    /// Gibt die Fenstergröße der zusätzlichen Messsignalspuren zurück
    /// </summary>
    public Rectangle AdditionalTrackBounds
    {
      get { return _AdditionalTrackBounds; }
      set { _AdditionalTrackBounds = value; }
    }


    /// <summary>
    /// Gibt die Fenstergröße der Zeitreihenansicht zurück!
    /// </summary>
    public Rectangle TimeTableBounds
    {
      get { return _TimeTableViewBound; }
      set { _TimeTableViewBound = value; }
    }

    /// <summary>
    /// Gibt die Koordinaten des Spectrumfensters zurück!
    /// </summary>
    public Rectangle SpectrumBounds
    {
      get { return _SpectrumViewBounds; }
      set { _SpectrumViewBounds = value; }
    }

    /// <summary>
    /// Gibt die Koordinaten des Dataareadisplays zurück!
    /// </summary>
    public Rectangle DADBounds
    {
      get { return _DADBounds; }
      set { _DADBounds = value; }
    }

    /// <summary>
    /// Gibt an ob das Spektrumfenster angezeigt wird
    /// </summary>
    public bool SpectrumVisible
    {
      get { return _SpectrumVisible; }
      set { _SpectrumVisible = value; }
    }

    /// <summary>
    /// Gibt an ob das Dataareadisplay angezeigt wird 
    /// </summary>
    public bool DADVisible
    {
      get { return _DADVisible; }
      set { _DADVisible = value; }
    }

    /// <summary>
    /// Gibt an ob die Zeitreiheansicht angezeigt wird!
    /// </summary>
    public bool TimTableVisible
    {
      get { return _TimTableVisible; }
      set { _TimTableVisible = value; }
    }

  }
}
