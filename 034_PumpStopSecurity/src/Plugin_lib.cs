/*
 * Two host plug-in classes share ConfigurationData. Configurator edits the stored settings through
 * a SetupUI placed inside a host control; OnPlugInPropertieUINeededSoon must create that control
 * before OnSetupPropertieUI or OnPropertieOK touch it. Runtime loads the same settings and adds a
 * toolbar button that opens FlowObservationForm. Once activated, it polls the pump every 2.5
 * seconds. When the reported flow is zero or less, or the running-state call returns 2, it stops a
 * running acquisition and then loads and starts the emergency sequence, at most once per 20
 * seconds. A positive maximal runtime, in minutes, turns the monitoring off by itself.
 */
using System;
using ChrPlug;
using System.Xml;
using System.Windows.Forms;
using PumpStopSecurity.Properties;

namespace PumpStopSecurity
{
    public class Configurator : ConfiguratorPlugIn
    {
        ConfigurationData _Config;
        SetupUI _GUI;

        public Configurator()
        {
            _GUI = null;
            _Config = new ConfigurationData();
        }

        public override void OnConfiguratorLoad( XmlDocument Config )
        {
            _Config.Load( Config );
        }

        public override void OnConfiguratorSave( XmlDocument Config )
        {
            _Config.Save( Config );
        }

        /// <summary>
        /// Must run before OnSetupPropertieUI and OnPropertieOK, which use _GUI without a null
        /// check. The same control is reused on later calls.
        /// </summary>
        public override void OnPlugInPropertieUINeededSoon()
        {
            if (_GUI == null)
            {
                _GUI = new SetupUI();
            }
        }

        /// <summary>
        /// Copies the edited values into the settings object; they reach the XML only when the host
        /// later calls OnConfiguratorSave.
        /// </summary>
        public override void OnPropertieOK()
        {
            _Config.Sequence = _GUI.MethodFileName ;
            _Config.MaximalRuntime = _GUI.DeactivationTime;
        }

        public override void OnSetupPropertieUI( Control UIControler )
        {
            _GUI.MethodFileName = _Config.Sequence;
            _GUI.DeactivationTime = _Config.MaximalRuntime;

            // The host control is made 65 pixels taller than the setup control, which sits 25
            // pixels from the top, leaving 40 pixels below it; a 300-pixel control gives a
            // 365-pixel host.
            UIControler.Size = new System.Drawing.Size(_GUI.Width, _GUI.Height + 65);
            _GUI.Location = new System.Drawing.Point(0, 25);
            UIControler.Controls.Add( _GUI );
        }

        public override string OnSetupPropertieTitle()
        {
            return Resources.PlugInName;
        }
    }

    public class Runtime : RuntimePlugIn
    {
        /// <summary>
        /// Minimum gap, in seconds, between two emergency reactions in PumpStopped.
        /// </summary>
        private const double _dDeadTimeSeconds = 20;

        private Form _ParentForm;
        private ConfigurationData _Configuration;
        private String _PumpRestartMethod;
        private double _MaximalRuntime;
        private ToolStripButton _ActivateButton;
        private Timer _PumpCheckTimer;
        /// <summary>
        /// Set while a tick is querying the host, so a tick that arrives during that work skips the
        /// query instead of nesting it.
        /// </summary>
        private bool _bTimerInUser;
        private DateTime _LastMethodCall;
        private DateTime _ActivationStart;

        public Runtime()
        {
            _ParentForm = null;
            _PumpRestartMethod = null;
            _ActivateButton = null;
            _Configuration = new ConfigurationData();

            _PumpCheckTimer = new Timer();
            _PumpCheckTimer.Interval = 2500;
            _PumpCheckTimer.Tick += new EventHandler(OnCheckTimerTick);
            _bTimerInUser = false;
            // MinValue lets the first detected stop pass the dead-time check at once.
            _LastMethodCall = DateTime.MinValue;

            // Refuses to load into ChrRuntime older than 1.1.7.7. Other hosts, and a host with no entry
            // assembly (a test runner's domain), are not checked.
            System.Reflection.Assembly myHost = System.Reflection.Assembly.GetEntryAssembly();
            if (myHost != null && myHost.GetName().Name == "ChrRuntime" && myHost.GetName().Version < new Version(1, 1, 7, 7))
            {
                throw new Exception("The Acquisition Modul need to be updated to load this PlugIn");
            }
        }

        private void OnCheckTimerTick(object sender, EventArgs e)
        {
            // Zero means no limit. Otherwise the value is in minutes; for example, 1.5 stops the
            // check on the first tick at least 90 seconds after activation. That tick still goes
            // on to query the pump once.
            if( _MaximalRuntime > 0.0 )
            {
                if( DateTime.Now.Subtract(_ActivationStart).TotalMinutes >= _MaximalRuntime )
                {
                    DeactivateStopCheck();
                }
            }

            float flow = 0f, info2 = 0f, info3 = 0f, info4 = 0f, info5 = 0f, info6 = 0f;
            if (!_bTimerInUser)
            {
                _bTimerInUser = true;
                try
                {
                    CallPumpInformation(out flow, out info2, out info3, out info4, out info5, out info6);
                    // Exceptions from the host calls are swallowed, so a failing query only skips
                    // this tick, and the guard flag is reset either way.
                    if (flow <= 0f || CallIsPumpRunning() == 2)
                    {
                        PumpStopped();
                    }
                }
                catch (Exception) { }
                _bTimerInUser = false;
            }
        }

        /// <summary>
        /// The settings are copied into separate fields, so values accepted in the observation
        /// dialog change only this session and not the stored configuration.
        /// </summary>
        public override void OnLoadConfiguration( XmlDocument Configuration )
        {
            base.OnLoadConfiguration( Configuration );
            _Configuration.Load( Configuration );

            _PumpRestartMethod = _Configuration.Sequence;
            _MaximalRuntime = _Configuration.MaximalRuntime;
        }

        public override void OnInizialize( Form MDIForm )
        {
            ToolStrip toolStripContainer = null;
            _ParentForm = MDIForm;
            base.OnInizialize( MDIForm );

            // Only the main form's top-level controls are searched. Without one named
            // MainToolStrip, no button is added, the dialog cannot be opened, and monitoring never
            // starts.
            foreach( Control PossibleToolStrip in MDIForm.Controls )
            {
                if( PossibleToolStrip.Name == "MainToolStrip" )
                {
                    toolStripContainer = PossibleToolStrip as ToolStrip;
                    break;
                }
            }

            if( toolStripContainer != null )
            {
                ToolStripButton activateButton = new ToolStripButton( Resources.Observe );
                activateButton.Click += new EventHandler( OnPumpSecurityClicked );
                activateButton.ToolTipText = Resources.ToolTip;
                toolStripContainer.Items.Add( activateButton );
                _ActivateButton = activateButton;
            }
        }

        private void OnPumpSecurityClicked( object sender, EventArgs e )
        {
            FlowObservationForm ObservationDialog = new FlowObservationForm();

            ObservationDialog.PumpRestartMethod = _PumpRestartMethod;
            ObservationDialog.MaximalRuntime = _MaximalRuntime;

            DialogResult Result = ObservationDialog.ShowDialog( _ParentForm );

            // Cancel or closing the dialog returns neither value and leaves monitoring as it was.
            // No stops monitoring even when it was not running.
            if( Result == DialogResult.Yes )
            {
                _PumpRestartMethod = ObservationDialog.PumpRestartMethod;
                _MaximalRuntime = ObservationDialog.MaximalRuntime;
                ActivateStopCheck();
            }
            else if( Result == DialogResult.No )
            {
                DeactivateStopCheck();
            }
        }

        private void ActivateStopCheck()
        {
            // Each activation restarts the runtime window from now, so pressing OK again while
            // monitoring extends the limit.
            _ActivationStart = DateTime.Now;
            _ActivateButton.CheckState = CheckState.Checked;
            _PumpCheckTimer.Start();
        }
        private void DeactivateStopCheck()
        {
            _ActivateButton.CheckState = CheckState.Unchecked;
            _PumpCheckTimer.Stop();
        }

        private void PumpStopped()
        {
            // The comparison is strictly greater, so with 2.5-second ticks a pump that stays
            // stopped triggers a reaction roughly every 22.5 seconds, since a gap of exactly 20.0
            // does not pass.
            if (DateTime.Now.Subtract(_LastMethodCall).TotalSeconds > _dDeadTimeSeconds)
            {
                // Stamped before the host calls, so a reaction that fails part way still counts
                // toward the dead time.
                _LastMethodCall = DateTime.Now;
                if (IsCollectingRunning())
                {
                    CallStopAcquisition("Emergency pump sequence will be loaded.");
                }

                // When the sequence file does not exist, acquisition is only stopped and not
                // restarted.
                if( System.IO.File.Exists( _PumpRestartMethod ) )
                {
                    CallLoadMethod( _PumpRestartMethod );
                    CallStartAcquisition();
                }
            }
        }
    }
}
