/*
 * Builds a Windows Forms setup panel for the analyzer's hardware, SOS and visualization settings
 * and keeps it in sync with a ConfigurationData object that is saved to and loaded from XML. The
 * constructor creates the resource manager, the ConfigurationData instance and the record-settings
 * dialog. OnPlugInPropertieUINeededSoon then creates and positions every control exactly once, and
 * OnSetupPropertieUI adds them to the host control and fills them from _ConfigData. OnPropertieOK
 * copies the control values back into _ConfigData. The control fields are only assigned in
 * OnPlugInPropertieUINeededSoon, so OnSetupPropertieUI, OnPropertieOK and the click handlers
 * depend on it having run first. Apart from the panel, the class fills detected ports and default
 * values into a shared ConfigurationFile, and it appends six LC procedure commands to that file
 * before it is saved.
 */
using System;
using System.Text;
using System.Xml;
using ChrPlug;
using SolbeVo.Configuration;
using System.Windows.Forms;
using System.Drawing;

namespace Amino
{
    /// <summary>
    /// Shows parameter configuration panel to setup analyzer parameters
    /// </summary>
    public class Configurator : ConfiguratorPlugIn
    {
		#region Constructors

		/// <summary>
		/// Creates only the objects that must exist before any UI does: _ConfigData, so that
		/// OnConfiguratorLoad can fill it and OnConfiguratorSave can write it before the panel is
		/// ever built, and the record dialog, whose properties carry recording settings between
		/// OnSetupPropertieUI and OnPropertieOK. The controls are built later, on the first call to
		/// OnPlugInPropertieUINeededSoon, because _bInitialized starts out false.
		/// </summary>
		public Configurator() : 
			base()
		{
            // Every visible text except "...", "ml" and the file dialog filters comes from this
            // resource set, looked up by key through GetString. A key that is missing from the set
            // gives null, which leaves that control's text empty.
            _rm = new System.Resources.ResourceManager("Amino.LocalStrings.Strings", System.Reflection.Assembly.GetExecutingAssembly());
			_bInitialized = false;
            _ConfigData = new ConfigurationData();
            // This one dialog instance is reused for every click of the record-properties button,
            // so the values it holds persist between openings.
            _RecordPropertieForm = new RecordProperty();
		}
		#endregion


		#region Public methods
		/// <summary>
		/// Is called bevor OnSetupPropertieUI is called
		/// Use this to initialize you setup screen
		/// </summary>
		public override void OnPlugInPropertieUINeededSoon()
		{
            // Shifts the SOS and visualization sections down by 50 pixels, because their base Y
            // values start at 125, the same height as the start-temperature rows. For example, the
            // SOS heading lands at 125 + 50 = 175, below the reactor-temperature row at 150.
            const int PosDiff = 50;
            
			// Makes repeated calls harmless. Without this guard, a second call would create a
			// fresh set of controls and subscribe new click handlers, and OnSetupPropertieUI would
			// add those new controls to the host.
			if (_bInitialized == true) 
			{
				return;
			}
			// The flag is set before any control is built, so the body runs at most once for each
			// Configurator instance.
			_bInitialized = true;

            
            _DeviceConfigurationLBL = new Label();
			_DeviceConfigurationLBL.Text = _rm.GetString("ConfiguratorHardwareChapter");
            // Makes the heading bold by creating a new Font from the label's own family and size.
            _DeviceConfigurationLBL.Font = new Font(_DeviceConfigurationLBL.Font.FontFamily, _DeviceConfigurationLBL.Font.Size, FontStyle.Bold);
            _DeviceConfigurationLBL.AutoSize = true;

            _COMPortLBL = new Label();
            _COMPortLBL.Text = _rm.GetString("ConfiguratorHardwarePort");
            _COMPortLBL.AutoSize = true;

            // The port range is 1 to 20. Any value written to this spinner, whether from
            // _ConfigData.Port or from auto-detection, must lie in that range, because
            // NumericUpDown.Value rejects values outside Minimum..Maximum with an exception.
            _PortNUD = new NumericUpDown();
            _PortNUD.Minimum = 1;
            _PortNUD.Maximum = 20;
            _PortNUD.Width = 40;

            _AutoConfigButt = new Button();
            _AutoConfigButt.Text = _rm.GetString("ConfiguratorHardwareAuto");
            _AutoConfigButt.Size = new Size(85, 38);
            // Opens the device auto-detection dialog. Detected ports go into the shared
            // configuration file, but the amino port only goes into this panel's port spinner.
            _AutoConfigButt.Click += new EventHandler(OnAutoConfigClicked);
            
            _RecordProperties = new Button();
            _RecordProperties.Text = _rm.GetString("RecordPropertieText");
            _RecordProperties.Size = new Size(85, 38);
            _RecordProperties.Click += new EventHandler(OnRecordPropertieClicked);

            _MinLBL = new Label();
            _MinLBL.Text = _rm.GetString("ConfiguratorHardwareMin");
            _MinLBL.AutoSize = true;

            // Minimum and maximum pressure use separate ranges, 0 to 1000 and 0 to 5000. Neither
            // spinner limits the other.
            _MinNUD = new NumericUpDown();
            _MinNUD.Minimum = 0;
            _MinNUD.Maximum = 1000;
            _MinNUD.Width = 60;
            
            _MaxLBL = new Label();
            _MaxLBL.Text = _rm.GetString("ConfiguratorHardwareMax");
            _MaxLBL.AutoSize = true;

            _MaxNUD = new NumericUpDown();
            _MaxNUD.Minimum = 0;
            _MaxNUD.Maximum = 5000;
            _MaxNUD.Width = 60;

            _StartColumnTemperatureLBL = new Label();
            _StartColumnTemperatureLBL.AutoSize = true;
            _StartColumnTemperatureLBL.Text = _rm.GetString("ConfiguratorHardwareColumn");

            // Start temperatures are whole numbers, from 20 to 90 for the column and from 20 to
            // 180 for the reactor. They are stored as float in _ConfigData and converted to and
            // from decimal when copied.
            _StartColumnTemperatureNUD = new NumericUpDown();
            _StartColumnTemperatureNUD.Minimum = 20;
            _StartColumnTemperatureNUD.Maximum = 90;
            _StartColumnTemperatureNUD.Width = 60;
            
            _StartRectprTemperatureLBL = new Label();
            _StartRectprTemperatureLBL.AutoSize = true;
            _StartRectprTemperatureLBL.Text = _rm.GetString("ConfiguratorHardwareRector");

            _StartRectprTemperatureNUD = new NumericUpDown();
            _StartRectprTemperatureNUD.Minimum = 20;
            _StartRectprTemperatureNUD.Maximum = 180;
            _StartRectprTemperatureNUD.Width = 60;

            _SOSLBL = new Label();
            _SOSLBL.Text = _rm.GetString("ConfiguratorSOSChapter");
            _SOSLBL.Font = new Font(_SOSLBL.Font.FontFamily, _SOSLBL.Font.Size, FontStyle.Bold);
            _SOSLBL.AutoSize = true;
            
            _SOSModeCB = new CheckBox();
            _SOSModeCB.Text = _rm.GetString("ConfiguratorSOSActivated");
            _SOSModeCB.AutoSize = true;
            
            _SOSMethodLBL = new Label();
            _SOSMethodLBL.Text = _rm.GetString("ConfiguratorSOSMethod");
            _SOSMethodLBL.AutoSize = true;

            _SOSMethodPathEB = new TextBox();
            _SOSMethodPathEB.Width = 230;

            _SOSMethodPathSelectButt = new Button();
            _SOSMethodPathSelectButt.Size = new Size(24, 24);
            _SOSMethodPathSelectButt.Text = "...";
            // Lets the user pick a .csq file; the chosen path is written to the method text box.
            _SOSMethodPathSelectButt.Click += new EventHandler(OnSelectSOSMethod);

            _SOSSoundLBL = new Label();
            _SOSSoundLBL.Text = _rm.GetString("ConfiguratorSOSSound");
            _SOSSoundLBL.AutoSize = true;

            _SOSSoundPathEB = new TextBox();
            _SOSSoundPathEB.Width = 195;

            _SOSTestSoundButt = new Button();
            _SOSTestSoundButt.Size = new Size(24, 24);
            _SOSTestSoundButt.Click += new EventHandler(OnPreviewSound);
            // Draws the Play image into an 18×18 bitmap, shifted one pixel up and to the left, and
            // uses that bitmap as the icon of the 24×24 test button.
            Bitmap tmpbut = new Bitmap(18, 18);
            Graphics gr = Graphics.FromImage(tmpbut);
            gr.DrawImage(Images.Play, new Rectangle(-1, -1, 18, 18));
            _SOSTestSoundButt.Image = tmpbut;

            _SOSSelectSoundButt = new Button();
            _SOSSelectSoundButt.Size = new Size(24, 24);
            _SOSSelectSoundButt.Text = "...";
            _SOSSelectSoundButt.Click += new EventHandler(OnSelectSOSSound);

            _VisualizaionLBL = new Label();
            _VisualizaionLBL.Text = _rm.GetString("ConfiguratorVisualizationChapter");
            _VisualizaionLBL.Font = new Font(_VisualizaionLBL.Font.FontFamily, _VisualizaionLBL.Font.Size, FontStyle.Bold);
            _VisualizaionLBL.AutoSize = true;
            
            _ColumnTempLBL = new Label();
            _ColumnTempLBL.Text = _rm.GetString("ConfiguratorVisualizationColumTemperatureID");
            _ColumnTempLBL.AutoSize = true;
            
            // These ID spinners get default values here. OnSetupPropertieUI always overwrites them
            // with the values from _ConfigData before the panel is shown.
            _ColumnTempNUD = new NumericUpDown();
            _ColumnTempNUD.Width = 55;
            _ColumnTempNUD.Minimum = 0;
            _ColumnTempNUD.Maximum = 100000;
            // Maximum has to be raised to 100000 before Value is set. With the NumericUpDown
            // default Maximum of 100, setting 20000 would be rejected.
            _ColumnTempNUD.Value = 20000;
            
            _ReactorTempLBL = new Label();
            _ReactorTempLBL.Text = _rm.GetString("ConfiguratorVisualizationReactorTemeratureID");
            _ReactorTempLBL.AutoSize = true;

            _ReactorTempNUD = new NumericUpDown();
            _ReactorTempNUD.Width = 55;
            _ReactorTempNUD.Minimum = 0;
            _ReactorTempNUD.Maximum = 100000;
            _ReactorTempNUD.Value = 20001;

            _PumpIDLBL = new Label();
            _PumpIDLBL.Text = _rm.GetString("ConfiguratorVisualizationReagentPumpID");
            _PumpIDLBL.AutoSize = true;

            _PumpIDNUD = new NumericUpDown();
            _PumpIDNUD.Width = 55;
            _PumpIDNUD.Minimum = 0;
            _PumpIDNUD.Maximum = 100000;
            _PumpIDNUD.Value = 2;

            _ReagentValveIDLBL = new Label();
            _ReagentValveIDLBL.Text = _rm.GetString("ConfiguratorVisualizationReagentValveID");
            _ReagentValveIDLBL.AutoSize = true;

            _ReagentValveIDNUD = new NumericUpDown();
            _ReagentValveIDNUD.Width = 55;
            _ReagentValveIDNUD.Minimum = 0;
            _ReagentValveIDNUD.Maximum = 100000;
            _ReagentValveIDNUD.Value = 2;

            _SolvALBL = new Label();
            _SolvALBL.Text = _rm.GetString("ConfiguratorVisualizationSolventAID");
            _SolvALBL.AutoSize = true;

            // Each bottle row (solvents A to D, water, ninhydrin, waste) has the same pattern: an
            // ID spinner 35 pixels wide, a volume label, a volume spinner from 0 to 100000, and an
            // "ml" unit label.
            _SolvAIDNUD = new NumericUpDown();
            _SolvAIDNUD.Width = 35;
            _SolvAIDNUD.Minimum = 0;
            _SolvAIDNUD.Maximum = 100000;
            _SolvAIDNUD.Value = 0;

            _SolvAVolumneLBL = new Label();
            _SolvAVolumneLBL.Text = _rm.GetString("ConfiguratorVisualizationSolventVolumne");
            _SolvAVolumneLBL.AutoSize = true;

            _SolvAVolumnNUD = new NumericUpDown();
            _SolvAVolumnNUD.Width = 55;
            _SolvAVolumnNUD.Minimum = 0;
            _SolvAVolumnNUD.Maximum = 100000;
            _SolvAVolumnNUD.Value = 1000;

            _SolvAVolumneUnitLBL = new Label();
            // The unit text is a literal and does not come from the resources, so it appears the
            // same in every language.
            _SolvAVolumneUnitLBL.Text = "ml";
            _SolvAVolumneUnitLBL.AutoSize = true;

            _SolvBLBL = new Label();
            _SolvBLBL.Text = _rm.GetString("ConfiguratorVisualizationSolventBID");
            _SolvBLBL.AutoSize = true;

            _SolvBIDNUD = new NumericUpDown();
            _SolvBIDNUD.Width = 35;
            _SolvBIDNUD.Minimum = 0;
            _SolvBIDNUD.Maximum = 100000;
            _SolvBIDNUD.Value = 1;

            _SolvBVolumneLBL = new Label();
            _SolvBVolumneLBL.Text = _rm.GetString("ConfiguratorVisualizationSolventVolumne");
            _SolvBVolumneLBL.AutoSize = true;

            _SolvBVolumnNUD = new NumericUpDown();
            _SolvBVolumnNUD.Width = 55;
            _SolvBVolumnNUD.Minimum = 0;
            _SolvBVolumnNUD.Maximum = 100000;
            _SolvBVolumnNUD.Value = 1000;

            _SolvBVolumneUnitLBL = new Label();
            _SolvBVolumneUnitLBL.Text = "ml";
            _SolvBVolumneUnitLBL.AutoSize = true;

            _SolvCLBL = new Label();
            _SolvCLBL.Text = _rm.GetString("ConfiguratorVisualizationSolventCID");
            _SolvCLBL.AutoSize = true;

            _SolvCIDNUD = new NumericUpDown();
            _SolvCIDNUD.Width = 35;
            _SolvCIDNUD.Minimum = 0;
            _SolvCIDNUD.Maximum = 100000;
            _SolvCIDNUD.Value = 2;

            _SolvCVolumneLBL = new Label();
            _SolvCVolumneLBL.Text = _rm.GetString("ConfiguratorVisualizationSolventVolumne");
            _SolvCVolumneLBL.AutoSize = true;

            _SolvCVolumnNUD = new NumericUpDown();
            _SolvCVolumnNUD.Width = 55;
            _SolvCVolumnNUD.Minimum = 0;
            _SolvCVolumnNUD.Maximum = 100000;
            _SolvCVolumnNUD.Value = 1000;

            _SolvCVolumneUnitLBL = new Label();
            _SolvCVolumneUnitLBL.Text = "ml";
            _SolvCVolumneUnitLBL.AutoSize = true;

            _SolvDLBL = new Label();
            _SolvDLBL.Text = _rm.GetString("ConfiguratorVisualizationSolventDID");
            _SolvDLBL.AutoSize = true;
            
            _SolvDIDNUD = new NumericUpDown();
            _SolvDIDNUD.Width = 35;
            _SolvDIDNUD.Minimum = 0;
            _SolvDIDNUD.Maximum = 100000;
            _SolvDIDNUD.Value = 3;

            _SolvDVolumneLBL = new Label();
            _SolvDVolumneLBL.Text = _rm.GetString("ConfiguratorVisualizationSolventVolumne");
            _SolvDVolumneLBL.AutoSize = true;

            _SolvDVolumnNUD = new NumericUpDown();
            _SolvDVolumnNUD.Width = 55;
            _SolvDVolumnNUD.Minimum = 0;
            _SolvDVolumnNUD.Maximum = 100000;
            _SolvDVolumnNUD.Value = 1000;

            _SolvDVolumneUnitLBL = new Label();
            _SolvDVolumneUnitLBL.Text = "ml";
            _SolvDVolumneUnitLBL.AutoSize = true;

            _WaterLBL = new Label();
            _WaterLBL.Text = _rm.GetString("ConfiguratorVisualizationWaterID");
            _WaterLBL.AutoSize = true;

            _WaterIDNUD = new NumericUpDown();
            _WaterIDNUD.Width = 35;
            _WaterIDNUD.Minimum = 0;
            _WaterIDNUD.Maximum = 100000;
            _WaterIDNUD.Value = 4;

            _WaterVolumneLBL = new Label();
            _WaterVolumneLBL.Text = _rm.GetString("ConfiguratorVisualizationSolventVolumne");
            _WaterVolumneLBL.AutoSize = true;
            
            _WaterVolumnNUD = new NumericUpDown();
            _WaterVolumnNUD.Width = 55;
            _WaterVolumnNUD.Minimum = 0;
            _WaterVolumnNUD.Maximum = 100000;
            _WaterVolumnNUD.Value = 1000;

            _WaterVolumneUnitLBL = new Label();
            _WaterVolumneUnitLBL.Text = "ml";
            _WaterVolumneUnitLBL.AutoSize = true;

            _NinydrinLBL = new Label();
            _NinydrinLBL.Text = _rm.GetString("ConfiguratorVisualizationNinhydrinID");
            _NinydrinLBL.AutoSize = true;

            _NinydrinIDNUD = new NumericUpDown();
            _NinydrinIDNUD.Width = 35;
            _NinydrinIDNUD.Minimum = 0;
            _NinydrinIDNUD.Maximum = 100000;
            _NinydrinIDNUD.Value = 5;

            _NinydrinVolumneLBL = new Label();
            _NinydrinVolumneLBL.Text = _rm.GetString("ConfiguratorVisualizationSolventVolumne");
            _NinydrinVolumneLBL.AutoSize = true;
            
            _NinydrinVolumnNUD = new NumericUpDown();
            _NinydrinVolumnNUD.Width = 55;
            _NinydrinVolumnNUD.Minimum = 0;
            _NinydrinVolumnNUD.Maximum = 100000;
            _NinydrinVolumnNUD.Value = 2000;

            _NinydrinVolumneUnitLBL = new Label();
            _NinydrinVolumneUnitLBL.Text = "ml";
            _NinydrinVolumneUnitLBL.AutoSize = true;

            _WasteLBL = new Label();
            _WasteLBL.Text = _rm.GetString("ConfiguratorVisualizationWasteID");
            _WasteLBL.AutoSize = true;

            _WasteIDNUD = new NumericUpDown();
            _WasteIDNUD.Width = 35;
            _WasteIDNUD.Minimum = 0;
            _WasteIDNUD.Maximum = 100000;
            _WasteIDNUD.Value = 6;

            _WasteVolumneLBL = new Label();
            _WasteVolumneLBL.Text = _rm.GetString("ConfiguratorVisualizationSolventVolumne");
            _WasteVolumneLBL.AutoSize = true;
            
            _WasteVolumnNUD = new NumericUpDown();
            _WasteVolumnNUD.Width = 55;
            _WasteVolumnNUD.Minimum = 0;
            _WasteVolumnNUD.Maximum = 100000;
            _WasteVolumnNUD.Value = 1000;

            _WasteVolumneUnitLBL = new Label();
            _WasteVolumneUnitLBL.Text = "ml";
            _WasteVolumneUnitLBL.AutoSize = true;

            _UseSolventCalcCB = new CheckBox();
            _UseSolventCalcCB.AutoSize = true;
            _UseSolventCalcCB.Text = _rm.GetString("SolventCalculationAktive");

            
            // The layout uses fixed pixel positions. Section headings sit at x=10 and field labels
            // at x=30. Single-value spinners sit at x=170, and bottle rows add their volume label,
            // spinner and unit at x=220, 275 and 335.
            _DeviceConfigurationLBL.Location = new Point(10, 28 );
            
            _COMPortLBL.Location = new Point(30, 50);
            // Both buttons are 85×38 and sit at the same x position. At y=45 and y=89 their tops
            // are 44 pixels apart, which leaves a 6-pixel gap between them.
            _AutoConfigButt.Location = new Point(250, 45);
            _RecordProperties.Location = new Point(250, 89);
            _PortNUD.Location = new Point(170, 47);

            
            _MinLBL.Location = new Point(30, 75);
            _MinNUD.Location = new Point(170, 72);
            
            _MaxLBL.Location = new Point(30, 100);
            _MaxNUD.Location = new Point(170, 97);

            _StartColumnTemperatureLBL.Location = new Point(30, 125);
            _StartColumnTemperatureNUD.Location = new Point(170, 122);
            
            _StartRectprTemperatureLBL.Location = new Point(30, 150);
            _StartRectprTemperatureNUD.Location = new Point(170, 147);

            _SOSLBL.Location = new Point(10, 125 + PosDiff);
            _SOSModeCB.Location = new Point(30, 143 + PosDiff);
            _SOSMethodLBL.Location = new Point(30, 170 + PosDiff);
            // The method text box runs from x=100 to 330 (width 230), so its "..." button at 335
            // just clears it.
            _SOSMethodPathEB.Location = new Point(100, 167 + PosDiff);
            _SOSMethodPathSelectButt.Location = new Point(335, 165 + PosDiff);

            _SOSSoundLBL.Location = new Point(30, 195 + PosDiff);
            // The sound text box is narrower (100 + 195 = 295), so the play button at 305 and the
            // "..." button at 335 both fit on the same row.
            _SOSSoundPathEB.Location = new Point(100, 192 + PosDiff);
            _SOSTestSoundButt.Location = new Point(305, 190 + PosDiff);
            _SOSSelectSoundButt.Location = new Point(335, 190 + PosDiff);
            
            // The visualization heading sits at 215 + 50 = 265. Rows below it are spaced 25 pixels
            // apart, so the last bottle row (waste) is at 540.
            _VisualizaionLBL.Location = new Point(10, 215 + PosDiff);
            _ColumnTempLBL.Location = new Point(30, 240 + PosDiff);
            _ColumnTempNUD.Location = new Point(170, 237 + PosDiff);
            _ReactorTempLBL.Location = new Point(30, 265 + PosDiff);
            _ReactorTempNUD.Location = new Point(170, 262 + PosDiff);
            _PumpIDLBL.Location = new Point(30, 290 + PosDiff);
            _PumpIDNUD.Location = new Point(170, 287 + PosDiff);
            _ReagentValveIDLBL.Location = new Point(30, 315 + PosDiff);
            _ReagentValveIDNUD.Location = new Point(170, 313 + PosDiff);
            _SolvALBL.Location = new Point(30, 340 + PosDiff);
            _SolvAIDNUD.Location = new Point(170, 337 + PosDiff);
            _SolvAVolumneLBL.Location = new Point(220, 340 + PosDiff);
            _SolvAVolumnNUD.Location = new Point(275, 337 + PosDiff);
            _SolvAVolumneUnitLBL.Location = new Point(335, 340 + PosDiff);
            _SolvBLBL.Location = new Point(30, 365 + PosDiff);
            _SolvBIDNUD.Location = new Point(170, 362 + PosDiff);
            _SolvBVolumneLBL.Location = new Point(220, 365 + PosDiff);
            _SolvBVolumnNUD.Location = new Point(275, 363 + PosDiff);
            _SolvBVolumneUnitLBL.Location = new Point(335, 365 + PosDiff);
            _SolvCLBL.Location = new Point(30, 390 + PosDiff);
            _SolvCIDNUD.Location = new Point(170, 387 + PosDiff);
            _SolvCVolumneLBL.Location = new Point(220, 390 + PosDiff);
            _SolvCVolumnNUD.Location = new Point(275, 387 + PosDiff);
            _SolvCVolumneUnitLBL.Location = new Point(335, 390 + PosDiff);
            _SolvDLBL.Location = new Point(30, 415 + PosDiff);
            _SolvDIDNUD.Location = new Point(170, 413 + PosDiff);
            _SolvDVolumneLBL.Location = new Point(220, 415 + PosDiff);
            _SolvDVolumnNUD.Location = new Point(275, 413 + PosDiff);
            _SolvDVolumneUnitLBL.Location = new Point(335, 415 + PosDiff);
            _WaterLBL.Location = new Point(30, 440 + PosDiff);
            _WaterIDNUD.Location = new Point(170, 437 + PosDiff);
            _WaterVolumneLBL.Location = new Point(220, 440 + PosDiff);
            _WaterVolumnNUD.Location = new Point(275, 437 + PosDiff);
            _WaterVolumneUnitLBL.Location = new Point(335, 440 + PosDiff);
            _NinydrinLBL.Location = new Point(30, 465 + PosDiff);
            _NinydrinIDNUD.Location = new Point(170, 463 + PosDiff);
            _NinydrinVolumneLBL.Location = new Point(220, 465 + PosDiff);
            _NinydrinVolumnNUD.Location = new Point(275, 463 + PosDiff);
            _NinydrinVolumneUnitLBL.Location = new Point(335, 465 + PosDiff);
            _WasteLBL.Location = new Point(30, 490 + PosDiff);
            _WasteIDNUD.Location = new Point(170, 487 + PosDiff);
            _WasteVolumneLBL.Location = new Point(220, 490 + PosDiff);
            _WasteVolumnNUD.Location = new Point(275, 487 + PosDiff);
            _WasteVolumneUnitLBL.Location = new Point(335, 490 + PosDiff);
            // The checkbox ends at y=560, which is why OnSetupPropertieUI sets the host height to
            // 590.
            _UseSolventCalcCB.Location = new Point(30, 510 + PosDiff);
		}

        /// <summary>
        /// Shows the record dialog modally without an owner and ignores its DialogResult. Whatever
        /// values the dialog holds afterwards are copied into _ConfigData the next time
        /// OnPropertieOK runs.
        /// </summary>
        void OnRecordPropertieClicked(object sender, EventArgs e)
        {
            _RecordPropertieForm.ShowDialog();
            
        }
        
        /// <summary>
        /// Search for devices
        /// </summary>
        void OnAutoConfigClicked(object sender, EventArgs e)
        {
            // Runs device detection in a modal dialog and changes nothing unless it returns OK.
            // After OK, a detected port of 0 counts as "not found" and is skipped.
            AutoDetectDevicesForm AutoConfigDlg = new AutoDetectDevicesForm();

            // _Owner is the host control stored by OnSetupPropertieUI. It is still null if this
            // handler runs before the panel has been built.
            if (AutoConfigDlg.ShowDialog(_Owner) == DialogResult.OK)
            {
                // The configuration file comes from the base class. If it returns null, none of
                // the detected values is applied, not even the amino port.
                SolbeVo.Configuration.ConfigurationFile Config = this.CallEditConfiguration();
                if (Config != null)
                {
                    if (AutoConfigDlg.AminoPort != 0)
                    {
                        // This only changes the spinner. The new port reaches _ConfigData after
                        // OnPropertieOK. The detected value must lie between 1 and 20 to be
                        // accepted by the spinner.
                        _PortNUD.Value = AutoConfigDlg.AminoPort;
                    }

                    if (AutoConfigDlg.PumpPort != 0)
                    {
                        // Creates the pump section if it is missing, then sets the detected port
                        // and the fixed address 1. Its settings are filled with defaults only
                        // where they are still zero, so existing values are kept. For example,
                        // Max=150 stays 150, while Max=0 becomes 200.
                        if (Config.Pump == null)
                        {
                            Config.Pump = new ConfigurationPump();
                        }
                        Config.Pump.Port = AutoConfigDlg.PumpPort;
                        Config.Pump.Adr = 1;
                        if (Config.Pump.Max == 0)
                        {
                            Config.Pump.Max = 200;
                        }
                        if (Config.Pump.Cycle == 0)
                        {
                            Config.Pump.Cycle = 1000;
                        }
                        if (Config.Pump.Value == 0)
                        {
                            Config.Pump.Value = 1;
                        }

                        if (AutoConfigDlg.PumpDriver != null)
                        {
                            // Only the file name of the driver is stored, so a path such as
                            // drivers\pump.dll is saved as pump.dll.
                            Config.Pump.DriverDLL = System.IO.Path.GetFileName(AutoConfigDlg.PumpDriver);
                        }
                    }

                    if (AutoConfigDlg.AutoSamplerPort != 0)
                    {
                        // Works like the pump block, but the sampler gets the fixed address 2 and
                        // the defaults Loop 100, MaxVol 50, Volume 10 and MaxInj 9. Each default
                        // applies only where the current value is zero.
                        if (Config.Sampler == null)
                        {
                            Config.Sampler = new ConfigurationSampler();
                        }
                        Config.Sampler.Port = AutoConfigDlg.AutoSamplerPort;
                        Config.Sampler.Adr = 2;
                        if (Config.Sampler.Loop == 0)
                        {
                            Config.Sampler.Loop = 100;
                        }
                        if (Config.Sampler.MaxVol == 0)
                        {
                            Config.Sampler.MaxVol = 50;
                        }
                        if (Config.Sampler.Volume == 0)
                        {
                            Config.Sampler.Volume = 10;
                        }
                        if (Config.Sampler.MaxInj == 0)
                        {
                            Config.Sampler.MaxInj = 9;
                        }
                        if (AutoConfigDlg.AutosamplerDriver != null)
                        {
                            Config.Sampler.DriverDLL = System.IO.Path.GetFileName(AutoConfigDlg.AutosamplerDriver);
                        }
                        
                    }
                }
            }
        }

		
        /// <summary>
        /// Plays the file named in the sound text box. Any exception thrown while creating or
        /// starting the player is caught and ignored, so a wrong or empty path results in silence
        /// with no message.
        /// </summary>
        void OnPreviewSound(object sender, EventArgs e)
        {
            try
            {
                System.Media.SoundPlayer test = new System.Media.SoundPlayer(_SOSSoundPathEB.Text);
                test.Play();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lets the user pick a .wav file. If the dialog is cancelled, the text box keeps its
        /// current path.
        /// </summary>
        void OnSelectSOSSound(object sender, EventArgs e)
        {
            OpenFileDialog SelectFileDlg = new OpenFileDialog();

            SelectFileDlg.Filter = "Sound files *.wav|*.wav";
            if (SelectFileDlg.ShowDialog(_Owner) == DialogResult.OK)
            {
                _SOSSoundPathEB.Text = SelectFileDlg.FileName;
            }
        }

        /// <summary>
        /// Lets the user pick a .csq sequence file. If the dialog is cancelled, the text box keeps
        /// its current path.
        /// </summary>
        void OnSelectSOSMethod(object sender, EventArgs e)
        {
            OpenFileDialog SelectFileDlg = new OpenFileDialog();

            SelectFileDlg.Filter = "Sequence files *.csq|*.csq";
            if (SelectFileDlg.ShowDialog(_Owner) == DialogResult.OK)
            {
                _SOSMethodPathEB.Text = SelectFileDlg.FileName;
            }
        }

        ///<Summary>
        /// Determine the title of the Setup pages
        /// This will called from plug in managment
        ///</Summary>
        public override string OnSetupPropertieTitle()
        {
            // Returns the localized page title, looked up under the ConfiguratorTitle key.
            return _rm.GetString("ConfiguratorTitle");
        }


		/// <summary>
		/// Build your screen in UIControler
		/// </summary>
		/// <param name="UIControler">Parent screen control</param>
		public override void OnSetupPropertieUI(Control UIControler)
		{
            // Stores the host control so the file and auto-detect dialogs can use it as their
            // owner. The height of 590 fits the lowest control, which sits at y=560.
            _Owner = UIControler;
			UIControler.Height = 590;

			//add all labels and numupdowns to the parent control
			UIControler.Controls.Add(_DeviceConfigurationLBL);
			
			// Controls are added one by one, so any new field needs a field declaration, creation
			// and position in OnPlugInPropertieUINeededSoon, an Add call here, and mappings both
			// below and in OnPropertieOK.
			UIControler.Controls.Add(_COMPortLBL);
            UIControler.Controls.Add(_AutoConfigButt);
            UIControler.Controls.Add(_RecordProperties);
            UIControler.Controls.Add(_PortNUD);

            UIControler.Controls.Add(_MinLBL);
            UIControler.Controls.Add(_MinNUD);
            
            UIControler.Controls.Add(_MaxLBL);
            UIControler.Controls.Add(_MaxNUD);

            UIControler.Controls.Add(_StartColumnTemperatureLBL);
            UIControler.Controls.Add(_StartColumnTemperatureNUD);

            UIControler.Controls.Add(_StartRectprTemperatureLBL);
            UIControler.Controls.Add(_StartRectprTemperatureNUD);

            UIControler.Controls.Add(_SOSLBL);
            UIControler.Controls.Add(_SOSModeCB);
            UIControler.Controls.Add(_SOSMethodLBL);
            UIControler.Controls.Add(_SOSMethodPathEB);
            UIControler.Controls.Add(_SOSMethodPathSelectButt);
            UIControler.Controls.Add(_SOSSoundLBL);
            UIControler.Controls.Add(_SOSSoundPathEB);
            UIControler.Controls.Add(_SOSTestSoundButt);
            UIControler.Controls.Add(_SOSSelectSoundButt);

            UIControler.Controls.Add(_VisualizaionLBL);

            UIControler.Controls.Add(_ColumnTempLBL);
            UIControler.Controls.Add(_ColumnTempNUD);

            UIControler.Controls.Add(_ReactorTempLBL);
            UIControler.Controls.Add(_ReactorTempNUD);

            UIControler.Controls.Add(_PumpIDLBL);
            UIControler.Controls.Add(_PumpIDNUD);

            UIControler.Controls.Add(_ReagentValveIDLBL);
            UIControler.Controls.Add(_ReagentValveIDNUD);

            UIControler.Controls.Add(_SolvALBL);
            UIControler.Controls.Add(_SolvAIDNUD);
            UIControler.Controls.Add(_SolvAVolumneLBL);
            UIControler.Controls.Add(_SolvAVolumnNUD);
            UIControler.Controls.Add(_SolvAVolumneUnitLBL);

            UIControler.Controls.Add(_SolvBLBL);
            UIControler.Controls.Add(_SolvBIDNUD);
            UIControler.Controls.Add(_SolvBVolumneLBL);
            UIControler.Controls.Add(_SolvBVolumnNUD);
            UIControler.Controls.Add(_SolvBVolumneUnitLBL);

            UIControler.Controls.Add(_SolvCLBL);
            UIControler.Controls.Add(_SolvCIDNUD);
            UIControler.Controls.Add(_SolvCVolumneLBL);
            UIControler.Controls.Add(_SolvCVolumnNUD);
            UIControler.Controls.Add(_SolvCVolumneUnitLBL);

            UIControler.Controls.Add(_SolvDLBL);
            UIControler.Controls.Add(_SolvDIDNUD);
            UIControler.Controls.Add(_SolvDVolumneLBL);
            UIControler.Controls.Add(_SolvDVolumnNUD);
            UIControler.Controls.Add(_SolvDVolumneUnitLBL);

            UIControler.Controls.Add(_WaterIDNUD);
            UIControler.Controls.Add(_WaterLBL);
            UIControler.Controls.Add(_WaterVolumneLBL);
            UIControler.Controls.Add(_WaterVolumnNUD);
            UIControler.Controls.Add(_WaterVolumneUnitLBL);

            UIControler.Controls.Add(_NinydrinLBL);
            UIControler.Controls.Add(_NinydrinIDNUD);
            UIControler.Controls.Add(_NinydrinVolumneLBL);
            UIControler.Controls.Add(_NinydrinVolumnNUD);
            UIControler.Controls.Add(_NinydrinVolumneUnitLBL);

            UIControler.Controls.Add(_WasteLBL);
            UIControler.Controls.Add(_WasteIDNUD);
            UIControler.Controls.Add(_WasteVolumneLBL);
            UIControler.Controls.Add(_WasteVolumnNUD);
            UIControler.Controls.Add(_WasteVolumneUnitLBL);
            UIControler.Controls.Add(_UseSolventCalcCB);

            // Copies each stored value into its control. Every value must lie within its spinner's
            // range, or the assignment throws. For example, a stored Port of 0 or a reactor start
            // temperature of 200 would be rejected.
            _PortNUD.Value = _ConfigData.Port;
            _MinNUD.Value = _ConfigData.MinPressure;
            _MaxNUD.Value = _ConfigData.MaxPressure;
            // The temperatures and bottle volumes are cast to decimal because NumericUpDown.Value
            // is decimal.
            _StartColumnTemperatureNUD.Value = (decimal)_ConfigData.StartColumnOfenTemperature;
            _StartRectprTemperatureNUD.Value = (decimal)_ConfigData.StartRectorTemperature;
            _SOSModeCB.Checked = _ConfigData.SOSMode;
            _SOSMethodPathEB.Text = _ConfigData.SOSMethod;
            _SOSSoundPathEB.Text = _ConfigData.SOSWave;
            _ColumnTempNUD.Value = _ConfigData.ColumnTemperaturID;
            _ReactorTempNUD.Value = _ConfigData.RectorTemperaturID;
            _PumpIDNUD.Value = _ConfigData.ReagentPumpID;
            _ReagentValveIDNUD.Value = _ConfigData.ReagentValveID;
            _SolvAIDNUD.Value = _ConfigData.SolvABottleID;
            _SolvAVolumnNUD.Value = (decimal)_ConfigData.SolveABottleVolumne;
            _SolvBIDNUD.Value = _ConfigData.SolvBBottleID;
            _SolvBVolumnNUD.Value = (decimal)_ConfigData.SolveBBottleVolumne;
            _SolvCIDNUD.Value = _ConfigData.SolvCBottleID;
            _SolvCVolumnNUD.Value = (decimal)_ConfigData.SolveCBottleVolumne;
            _SolvDIDNUD.Value = _ConfigData.SolvDBottleID;
            _SolvDVolumnNUD.Value = (decimal)_ConfigData.SolveDBottleVolumne;
            _WaterIDNUD.Value = _ConfigData.WaterBottleID;
            _WaterVolumnNUD.Value = (decimal)_ConfigData.WaterBottleVolumne;
            _WasteIDNUD.Value = _ConfigData.WasteBottleID;
            _WasteVolumnNUD.Value = (decimal)_ConfigData.WasteVolumne;
            _NinydrinIDNUD.Value = _ConfigData.NinhydrinBottleID;
            _NinydrinVolumnNUD.Value = (decimal)_ConfigData.NinhydrinBottleVolumne;
            _UseSolventCalcCB.Checked = _ConfigData.SolventCalculationAktive;
            // Recording settings are kept in the dialog's properties and not in controls on this
            // panel, so they are copied in here and read back in OnPropertieOK.
            _RecordPropertieForm.RecorfPumpPreassure = _ConfigData.RecorfPumpPreassure;
            _RecordPropertieForm.PumpPreassureFactor = _ConfigData.PumpPreassureFactor;
            _RecordPropertieForm.RecordColumnTemperature = _ConfigData.RecordColumnTemperature;
            _RecordPropertieForm.RecordReactorTemperature = _ConfigData.RecordReactorTemperature;
            _RecordPropertieForm.TrackID = _ConfigData.TrackID;
		}

		/// <summary>
		/// Call if setup ok is clicked
		/// Save all settings in internals configuration data
		/// </summary>
		public override void OnPropertieOK()
		{
            // Mirrors OnSetupPropertieUI in reverse. Decimal values are cast to int, or to float
            // for the two temperatures. The spinners use no decimal places, so these casts keep
            // the whole-number values unchanged.
            _ConfigData.Port = (int)_PortNUD.Value;
            _ConfigData.MinPressure = (int)_MinNUD.Value;
            _ConfigData.MaxPressure = (int)_MaxNUD.Value;
            _ConfigData.SOSMode = _SOSModeCB.Checked;
            _ConfigData.SOSMethod = _SOSMethodPathEB.Text;
            _ConfigData.SOSWave = _SOSSoundPathEB.Text;
            _ConfigData.ColumnTemperaturID = (int)_ColumnTempNUD.Value;
            _ConfigData.RectorTemperaturID = (int)_ReactorTempNUD.Value;
            // The temperatures are saved as float, which matches the decimal casts used when they
            // are loaded.
            _ConfigData.StartColumnOfenTemperature = (float)_StartColumnTemperatureNUD.Value;
            _ConfigData.StartRectorTemperature = (float)_StartRectprTemperatureNUD.Value;
            _ConfigData.ReagentPumpID = (int)_PumpIDNUD.Value;
            _ConfigData.ReagentValveID = (int)_ReagentValveIDNUD.Value;
            _ConfigData.SolvABottleID = (int)_SolvAIDNUD.Value;
            _ConfigData.SolveABottleVolumne = (int)_SolvAVolumnNUD.Value;
            _ConfigData.SolvBBottleID = (int)_SolvBIDNUD.Value;
            _ConfigData.SolveBBottleVolumne = (int)_SolvBVolumnNUD.Value;
            _ConfigData.SolvCBottleID = (int)_SolvCIDNUD.Value;
            _ConfigData.SolveCBottleVolumne = (int)_SolvCVolumnNUD.Value;
            _ConfigData.SolvDBottleID = (int)_SolvDIDNUD.Value;
            _ConfigData.SolveDBottleVolumne = (int)_SolvDVolumnNUD.Value;
            _ConfigData.WaterBottleID = (int)_WaterIDNUD.Value;
            _ConfigData.WaterBottleVolumne = (int)_WaterVolumnNUD.Value;
            _ConfigData.WasteBottleID = (int)_WasteIDNUD.Value;
            _ConfigData.WasteVolumne = (int)_WasteVolumnNUD.Value;
            _ConfigData.NinhydrinBottleID = (int)_NinydrinIDNUD.Value;
            _ConfigData.NinhydrinBottleVolumne = (int)_NinydrinVolumnNUD.Value;
            _ConfigData.SolventCalculationAktive = _UseSolventCalcCB.Checked;
            // Reads back whatever the record dialog holds, including edits made in a dialog
            // session whose result was ignored.
            _ConfigData.RecorfPumpPreassure = _RecordPropertieForm.RecorfPumpPreassure;
            _ConfigData.PumpPreassureFactor = _RecordPropertieForm.PumpPreassureFactor;
            _ConfigData.RecordColumnTemperature = _RecordPropertieForm.RecordColumnTemperature;
            _ConfigData.RecordReactorTemperature = _RecordPropertieForm.RecordReactorTemperature;
            _ConfigData.TrackID = _RecordPropertieForm.TrackID;
		}
		
        /// <summary>
        /// Called from plugin manager
        /// Extension for Configuration is needed
        /// </summary>
        /// <param name="cfg">Configuration</param>
        public override void OnEditCofigurationBeforSave(SolbeVo.Configuration.ConfigurationFile cfg)
        {
            // Creates the LC extension section if it does not exist yet. The six commands are then
            // appended without checking for existing entries, so running this twice on the same
            // configuration adds them twice.
            if (cfg.LCExtenstion == null)
            {
                cfg.LCExtenstion = new ConfigurationLCExtension();
            }
            // The arguments are the command ID, a localized name, a localized parameter label, the
            // default value as a string, and the unit. Pump flow starts at "0" ml/min.
            cfg.LCExtenstion.LCExtension.Add(CreateSingleParameterFunction((int)LCExtenstionCommand.PumpFlow, _rm.GetString("LCProcedurePumpFlow"), _rm.GetString("LCProcedureParameterFlowrate"), "0", "ml/min"));
            cfg.LCExtenstion.LCExtension.Add(CreateNoParameterFunction((int)LCExtenstionCommand.DetectorZero, _rm.GetString("LCProcedureDetectorZero")));
            // The default temperatures come from _ConfigData and are formatted with
            // float.ToString() in the current culture. For example, 37.5 becomes "37,5" under a
            // culture that uses a decimal comma.
            cfg.LCExtenstion.LCExtension.Add(CreateSingleParameterFunction((int)LCExtenstionCommand.ReactorTemperatur, _rm.GetString("LCProcedureReactorTemp"), _rm.GetString("LCProcedureParameterTemperature"), _ConfigData.StartRectorTemperature.ToString(), "°C"));
            cfg.LCExtenstion.LCExtension.Add(CreateSingleParameterFunction((int)LCExtenstionCommand.ColumnTemperature, _rm.GetString("LCProcedureColumnTemp"), _rm.GetString("LCProcedureParameterTemperature"), _ConfigData.StartColumnOfenTemperature.ToString(), "°C"));
            // The valve command takes one parameter with two choices, water and ninhydrin, in that
            // order.
            cfg.LCExtenstion.LCExtension.Add(CreateDoubleChooseParameterFunction((int)LCExtenstionCommand.ReagentValve, _rm.GetString("LCProcedureValve"), _rm.GetString("LCProcedureParameterWater"), _rm.GetString("LCProcedureParameterNinhydrin")));
            cfg.LCExtenstion.LCExtension.Add(CreateNoParameterFunction((int)LCExtenstionCommand.AminoStop, _rm.GetString("LCProcedureAminoStop")));
        }

        /// <summary>
        /// Procedure commands for LC
        /// </summary>
        public enum LCExtenstionCommand {
            /// <summary>
            /// The values are cast to int and written as the command identifiers of the LC
            /// extension entries. Changing a number here changes the identifier stored in every
            /// configuration saved afterwards.
            /// </summary>
            PumpFlow = 5000,
            DetectorZero = 5001,
            ReactorTemperatur = 5002,
            ColumnTemperature = 5003,
            ReagentValve = 5004,
            AminoStop = 5005
        };

        /// <summary>
        /// Save current configuration in xml document
        /// </summary>
        /// <param name="Config">Xml document</param>
        public override void OnConfiguratorSave(XmlDocument Config)
        {
            //save configurator parameters in xml document
            _ConfigData.Save(Config);
        }

        /// <summary>
        /// Reads the configurator parameters from xml document
        /// </summary>
        /// <param name="Config">Xml document</param>
        public override void OnConfiguratorLoad(XmlDocument Config)
        {
            //load all configurator parameters from xml document
            _ConfigData.Load(Config);
        }

		#endregion

        #region Private variables

        /// <summary>
        /// Resource manager
        /// </summary>
        private System.Resources.ResourceManager _rm;

		/// <summary>
		/// Flag for set up initializsation
		/// </summary>
		private bool _bInitialized;
        /// <summary>
        /// Device configurations
        /// </summary>
        Label _DeviceConfigurationLBL;
        Label _COMPortLBL;
        Button _AutoConfigButt;
        /// <summary>
        /// Holds the port, bound to _ConfigData.Port within the range 1 to 20. The auto-detect
        /// handler also writes to it.
        /// </summary>
        NumericUpDown _PortNUD;
        Label _MinLBL;
        NumericUpDown _MinNUD;
        Label _MaxLBL;
        NumericUpDown _MaxNUD;
        Button _RecordProperties;
        Label _StartColumnTemperatureLBL;
        /// <summary>
        /// Spinners for the start temperatures, bound to StartColumnOfenTemperature (20 to 90) and
        /// StartRectorTemperature (20 to 180).
        /// </summary>
        NumericUpDown _StartColumnTemperatureNUD;
        Label _StartRectprTemperatureLBL;
        NumericUpDown _StartRectprTemperatureNUD;
        /// <summary>
        /// SOS Configuration
        /// </summary>
        Label _SOSLBL;
        CheckBox _SOSModeCB;
        Label _SOSMethodLBL;
        /// <summary>
        /// Holds the SOS method path, which is saved as _ConfigData.SOSMethod. It is filled either
        /// by typing or by the .csq file dialog.
        /// </summary>
        TextBox _SOSMethodPathEB;
        Button _SOSMethodPathSelectButt;
        Label _SOSSoundLBL;
        /// <summary>
        /// Holds the SOS sound path, saved as _ConfigData.SOSWave. The preview button plays the
        /// file it names.
        /// </summary>
        TextBox _SOSSoundPathEB;
        Button _SOSTestSoundButt;
        Button _SOSSelectSoundButt;
        /// <summary>
        /// Visulaization configurator
        /// </summary>
        Label _VisualizaionLBL;

        Label _ColumnTempLBL;
        /// <summary>
        /// Holds the visualization ID of the column temperature. The reactor temperature, pump and
        /// valve IDs below work the same way.
        /// </summary>
        NumericUpDown _ColumnTempNUD;

        Label _ReactorTempLBL;
        NumericUpDown _ReactorTempNUD;

        Label _PumpIDLBL;
        NumericUpDown _PumpIDNUD;
        Label _ReagentValveIDLBL;
        NumericUpDown _ReagentValveIDNUD;

        Label _SolvALBL;
        /// <summary>
        /// ID and volume spinners for solvent A. The spinners for B, C, D, water, ninhydrin and
        /// waste below follow the same pattern and are mapped one-to-one to _ConfigData fields.
        /// </summary>
        NumericUpDown _SolvAIDNUD;
        Label _SolvAVolumneLBL;
        NumericUpDown _SolvAVolumnNUD;
        Label _SolvAVolumneUnitLBL;

        Label _SolvBLBL;
        NumericUpDown _SolvBIDNUD;
        Label _SolvBVolumneLBL;
        NumericUpDown _SolvBVolumnNUD;
        Label _SolvBVolumneUnitLBL;

        Label _SolvCLBL;
        NumericUpDown _SolvCIDNUD;
        Label _SolvCVolumneLBL;
        NumericUpDown _SolvCVolumnNUD;
        Label _SolvCVolumneUnitLBL;

        Label _SolvDLBL;
        NumericUpDown _SolvDIDNUD;
        Label _SolvDVolumneLBL;
        NumericUpDown _SolvDVolumnNUD;
        Label _SolvDVolumneUnitLBL;

        Label _WaterLBL;
        NumericUpDown _WaterIDNUD;
        Label _WaterVolumneLBL;
        NumericUpDown _WaterVolumnNUD;
        Label _WaterVolumneUnitLBL;

        Label _NinydrinLBL;
        NumericUpDown _NinydrinIDNUD;
        Label _NinydrinVolumneLBL;
        NumericUpDown _NinydrinVolumnNUD;
        Label _NinydrinVolumneUnitLBL;

        Label _WasteLBL;
        NumericUpDown _WasteIDNUD;
        Label _WasteVolumneLBL;
        NumericUpDown _WasteVolumnNUD;
        Label _WasteVolumneUnitLBL;

        /// <summary>
        /// Saved as _ConfigData.SolventCalculationAktive.
        /// </summary>
        CheckBox _UseSolventCalcCB;
        /// <summary>
        /// Created in the constructor and not rebuilt with the other controls. Its properties hold
        /// the recording settings between OnSetupPropertieUI and OnPropertieOK.
        /// </summary>
        RecordProperty _RecordPropertieForm;

        /// <summary>
        /// here are all config parameters
        /// </summary>
        ConfigurationData _ConfigData;

        /// <summary>
        /// Assigned in OnSetupPropertieUI and used as the owner of the file and auto-detect
        /// dialogs. It stays null until the panel has been built.
        /// </summary>
        Control _Owner;
		#endregion
    }
}
