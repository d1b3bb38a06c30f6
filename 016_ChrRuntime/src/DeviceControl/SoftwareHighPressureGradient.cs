/*
 * Runs up to four separately connected pumps as one gradient pump: each pump supplies one solvent,
 * and a total flow is split among them by the percentages A to D. SetHightPressurePumps builds the
 * pump list with the base pump first, picks a communication class for each entry, and wires
 * per-index reply handlers that cache each pump's latest status in its Tag. The ask timer polls
 * those statuses and, when no run is active, re-sends any pump flow that differs from its computed
 * share. The timetable timer, started by StartPump, steps through the table given to LoadTTable
 * and interpolates the solvents between PUMPSOLVENTS entries. GetPumpStatus merges the cached
 * statuses into one PUMPASK answer, and SetHightPressurePumps must run before any command that
 * walks the pump list.
 */
using System;
using System.Collections.Generic;
using RALRONEX;
using ChrRuntime.DeviceControl;
using SolbeVo.Configuration;
using System.IO.Ports;
using System.Timers;

namespace ChrRuntime.DeviceControl
{
    /// <summary>
    /// The flow, the solvent percentages and the timetable position are shared between both timer
    /// handlers, the public commands and the reply handlers, so a change to one of these fields is
    /// seen by every path.
    /// </summary>
    public class SoftwareHighPressureGradient : BaseMultComDevice
    {
        /// <summary>
        /// Holds one pump connection. Its position in _Pumps decides the solvent it delivers: 0 is
        /// A, 1 is B, 2 is C and 3 is D.
        /// </summary>
        private class Device
        {
            public int nPort;
            public BaseDevice device;
            /// <summary>
            /// Counts consecutive ERRORVAL replies to PUMPVALUE during a run;
            /// ProcessStandardCommandEvent resets it on any other status.
            /// </summary>
            public int nValueErrors;
        }

        /// <summary>
        /// List of all connected pumps
        /// </summary>
        private List<Device> _Pumps;

        /// <summary>
        /// Reference on the configuration object
        /// </summary>
        private ConfigFileReader _Cfg;

        /// <summary>
        /// Working flow
        /// </summary>
        private float _fTotalWorkingValue;

        /// <summary>
        /// Current flow
        /// </summary>
        private float _fTotalValue;

        /// <summary>
        /// Current solvent A
        /// </summary>
        private float _fSolvA;

        /// <summary>
        /// Current solvent B
        /// </summary>
        private float _fSolvB;

        /// <summary>
        /// Current solvent C
        /// </summary>
        private float _fSolvC;

        /// <summary>
        /// Current solvent D
        /// </summary>
        private float _fSolvD;

        /// <summary>
        /// Precission of all calculations
        /// </summary>
        public int CALC_PRECISION = 2;

        /// <summary>
        /// Precision of the calculation to display the results for solvents.
        /// </summary>
        public int DISPLAY_PRECISION = 1;

        /// <summary>
        /// Current pump state
        /// </summary>
        private BaseDevice.PumpStatusAnwser _MyPumpStatus;

        /// <summary>
        /// Current timetable of the pump
        /// </summary>
        private List<BaseDevice.TimeTablePoint> _TimeTable;

        /// <summary>
        /// Index of the current timetable entry
        /// </summary>
        private int _CurrentTimeTableLine;

        /// <summary>
        /// Timer for the time table
        /// </summary>
        private Timer _TimeTableTimer;

        /// <summary>
        /// Timer which trys to get new values from the pump
        /// </summary>
        private Timer _PumpAskTimer;

        /// <summary>
        /// Time of the starting point of the run
        /// </summary>
        private DateTime _PumpStart;

        /// <summary>
        /// Is the pump currently running ?
        /// </summary>
        private bool _bRunning;

        /// <summary>
        /// Has the processing of the current command finished ?
        /// </summary>
        private bool _bCurrentCommandProcceded;

        /// <summary>
        /// Starts with 100 % solvent A and a total flow of 1.0, so the first SetPumpValue sends all
        /// the flow to pump 0 until the solvents are changed. Both timers stay stopped until
        /// GetPumpStatus or StartPump starts them.
        /// </summary>
        public SoftwareHighPressureGradient(ConfigFileReader cfg)
        {
            _PumpStart = DateTime.MinValue;
            _bCurrentCommandProcceded = false;
            _CurrentTimeTableLine = 0;
            _bRunning = false;
            // The timetable tick is the configured pump cycle in milliseconds, but never below one
            // second; a cycle of 250 gives a tick of 1000 ms.
            _TimeTableTimer = new Timer(Math.Max(cfg.GetPump().fCycle, 1000));
            _TimeTableTimer.Elapsed += new ElapsedEventHandler(_TimeTableTimer_Elapsed);
            _TimeTableTimer.Stop();

            _PumpAskTimer = new Timer(3000);
            _PumpAskTimer.Elapsed += new ElapsedEventHandler(_PumpAskTimer_Elapsed);
            _PumpAskTimer.Stop();

            _MyPumpStatus = new BaseDevice.PumpStatusAnwser();
            _MyPumpStatus.solvents = new BaseDevice.PumpStatusAnwser.Solvents();

            _Cfg = cfg;
            _Pumps = new List<Device>();
            _fTotalWorkingValue = 1.0F;
            _fTotalValue = 1.0F;
            _fSolvA = 100;
            _fSolvB = 0;
            _fSolvC = 0;
            _fSolvD = 0;
        }

        /// <summary>
        /// This event handler implements the functionality of the ask timer.
        /// </summary>
        private void _PumpAskTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // A pump is asked again only when it has no PUMPASK still queued, so slow replies
            // don't pile up requests.
            foreach (Device d in _Pumps)
            {
                if ((d.device != null) && (d.device.CountCommands(BaseDevice.CommandTyp.PUMPASK) == 0))
                {
                    d.device.GetPumpStatus();
                }
            }

            // The flow is corrected here only outside a run; while the timetable timer runs, its
            // own handler calls CheckPumpFlow.
            if (!_TimeTableTimer.Enabled)
            {
                CheckPumpFlow();
            }
        }

        /// <summary>
        /// This event handler implements the processing of the time table.
        /// </summary>
        private void _TimeTableTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Find the two next entries for a solvents command
            TimeTablePoint t1 = null;
            TimeTablePoint t2 = null;
            // Records whether this tick already sent new flows. If it did not, the flows are
            // checked against the cached pump values at the end.
            bool bSolventsChanged = false;
            // Needs at least one line after the current one. Once the last line is current, each
            // tick only runs CheckPumpFlow.
            if ((_TimeTable != null) && ((_CurrentTimeTableLine + 1) < _TimeTable.Count))
            {
                // Moves on by at most one line per tick. If several lines fall due within one
                // tick, they are taken one per tick.
                if (e.SignalTime >= _PumpStart.AddMinutes(_TimeTable[_CurrentTimeTableLine + 1].Time))
                {
                    _CurrentTimeTableLine++;
                    _bCurrentCommandProcceded = false;
                }

                // A newly reached line is executed once, on the tick that reaches it.
                // Interpolation starts only on the following ticks.
                if(!_bCurrentCommandProcceded)
                {
                    ProcessTimeTableLine(_TimeTable[_CurrentTimeTableLine]);
                    _bCurrentCommandProcceded = true;
                }
                else
                {
                    // t1 is the next PUMPSOLVENTS line after the current one, and t2 is the last
                    // one at or before it, so the solvents move between those two set points.
                    for (int i = _CurrentTimeTableLine + 1; i < _TimeTable.Count; i++)
                    {
                        if (_TimeTable[i].ProgrammableCommand == BaseDevice.TimeTablePoint.TimeProgrammableCommands.PUMPSOLVENTS)
                        {
                            t1 = _TimeTable[i];
                            break;
                        }
                    }
                    for (int i = _CurrentTimeTableLine; i >= 0; i--)
                    {
                        if (_TimeTable[i].ProgrammableCommand == BaseDevice.TimeTablePoint.TimeProgrammableCommands.PUMPSOLVENTS)
                        {
                            t2 = _TimeTable[i];
                            break;
                        }
                    }

                    // With no solvent line on either side, the percentages stay as they are.
                    if (t1 != null && t2 != null)
                    {
                        // Calculate the new solvents.
                        DateTime d1 = _PumpStart.AddMinutes(t2.Time);
                        DateTime d2 = _PumpStart.AddMinutes(t1.Time);
                        // Example: t2 at 0 min with A = 100 and t1 at 10 min with A = 0 give A =
                        // 60 on a tick at 4 min.
                        float fNewSolvA = CalculateSolvent(t2.Solvents.SolventA, d1, t1.Solvents.SolventA, d2, e.SignalTime);
                        float fNewSolvB = CalculateSolvent(t2.Solvents.SolventB, d1, t1.Solvents.SolventB, d2, e.SignalTime);
                        float fNewSolvC = CalculateSolvent(t2.Solvents.SolventC, d1, t1.Solvents.SolventC, d2, e.SignalTime);
                        float fNewSolvD = CalculateSolvent(t2.Solvents.SolventD, d1, t1.Solvents.SolventD, d2, e.SignalTime);

                        // The values were already rounded to CALC_PRECISION, so small drifts below
                        // that precision compare equal and send nothing.
                        if ((fNewSolvA != _fSolvA) || (fNewSolvB != _fSolvB) || (fNewSolvC != _fSolvC) || (fNewSolvD != _fSolvD))
                        {
                            _fSolvA = fNewSolvA;
                            _fSolvB = fNewSolvB;
                            _fSolvC = fNewSolvC;
                            _fSolvD = fNewSolvD;
                            bSolventsChanged = true;

                            // Re-sends the unchanged total flow, split by the new percentages.
                            SetPumpValue(_fTotalValue);
                        }
                    }
                }
            }

            if (!bSolventsChanged)
            {
                CheckPumpFlow();
            }
        }

        /// <summary>
        /// Set the current solvents to the devices.
        /// </summary>
        private void CheckPumpFlow()
        {
            // Compares each pump's computed share with the flow it last reported and sends a new
            // value only when they differ. A pump whose Tag holds no status reply yet is skipped.
            float f;
            for (int i = 0; i < _Pumps.Count; i++)
            {
                if (_Pumps[i] != null)
                {
                    if (_Pumps[i].device.Tag != null)
                    {
                        if (_Pumps[i].device.Tag is BaseDevice.PumpStatusAnwser)
                        {
                            switch (i)
                            {
                                // Example: a total of 2.0 with A = 75 gives pump 0 a flow of 1.5.
                                case 0: f = _fTotalValue * _fSolvA / 100.0F; break;
                                case 1: f = _fTotalValue * _fSolvB / 100.0F; break;
                                case 2: f = _fTotalValue * _fSolvC / 100.0F; break;
                                case 3: f = _fTotalValue * _fSolvD / 100.0F; break;
                                default: f = 0; break;
                            }

                            // The comparison is exact, so any difference in the reported value
                            // causes a resend on every check.
                            if(f != ((_Pumps[i].device.Tag) as BaseDevice.PumpStatusAnwser).value)
                            {
                                _Pumps[i].device.SetPumpValue(f);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calculate a gredient for one timepoint
        /// </summary>
        /// <param name="StartValue">Value at the start time</param>
        /// <param name="StartTime">Start time of the gradient</param>
        /// <param name="EndValue">Value at the end time</param>
        /// <param name="EndTime">End time of the gradient</param>
        /// <param name="CurrentTime">Time to calculate the value for</param>
        /// <returns>The interpolated value</returns>
        private float CalculateSolvent(float StartValue, DateTime StartTime, float EndValue, DateTime EndTime, DateTime CurrentTime)
        {
            // Fits a straight line through the two set points, with time measured in ticks: m is
            // the change per tick and c the intercept. It then evaluates the line at CurrentTime
            // and rounds to CALC_PRECISION decimals. The result is not clamped, so a time past
            // EndTime extrapolates beyond EndValue. Example: 100 at 0 min and 0 at 10 min give 75
            // at 2.5 min.
            double m = ((EndValue - StartValue) / (EndTime.Subtract(StartTime).Ticks));
            double c = (EndValue - (m * EndTime.Ticks));
            return (float)Math.Round(m * CurrentTime.Ticks + c, CALC_PRECISION);
        }


        /// <summary>
        /// Process the given timetable line
        /// </summary>
        private void ProcessTimeTableLine(BaseDevice.TimeTablePoint t)
        {
            // PUMPVALUE sets a new total that is split over the current solvents. PUMPSOLVENTS
            // sets all four percentages exactly and re-sends the current total. PUMPMIN and
            // PUMPMAX go to every pump unchanged. Any other command is ignored.
            switch(t.ProgrammableCommand)
            { 
                case BaseDevice.TimeTablePoint.TimeProgrammableCommands.PUMPVALUE:
                    SetPumpValue(t.Value);
                    break;

                case BaseDevice.TimeTablePoint.TimeProgrammableCommands.PUMPSOLVENTS:
                    _fSolvA = t.Solvents.SolventA;
                    _fSolvB = t.Solvents.SolventB;
                    _fSolvC = t.Solvents.SolventC;
                    _fSolvD = t.Solvents.SolventD;    
                    SetPumpValue(_fTotalValue);                    
                    break;

                case BaseDevice.TimeTablePoint.TimeProgrammableCommands.PUMPMIN:
                    SetPumpMin(t.Value);
                    break;

                case BaseDevice.TimeTablePoint.TimeProgrammableCommands.PUMPMAX:
                    SetPumpMax(t.Value);
                    break;
            }
        }

        /// <summary>
        /// Close all devices
        /// </summary>
        public override void Close()
        {
            // Stops both timers before closing the devices, so no new tick polls or commands a
            // closed device.
            _TimeTableTimer.Stop();
            _PumpAskTimer.Stop();
            foreach (Device d in _Pumps)
            {
                if (d.device != null)
                {
                    d.device.Close();
                }
            }
        }

        /// <summary>
        /// Adds nothing to the base behaviour; the pumps get their own peripheral entries in
        /// SetHightPressurePumps.
        /// </summary>
        public override void AddPeripheralDevice(DeviceTyp Typ, int Address)
        {
            base.AddPeripheralDevice(Typ, Address);
        }

        /// <summary>
        /// Setup a high pressure device matrix.
        /// </summary>
        public void SetHightPressurePumps(int nBasePumpPort,
            int nBasePumpAdr,
            int nBasePumpBaudRate,
            int nBasePumpDataBits,
            StopBits BasePumpStopBits,
            Parity BasePumpParity,
            bool bBasePumpParity,
            bool bBaseNetBox,
            bool bIsNetwork,
            string IPAdress,
            int nNetworkPort,
            string BaseDriver,
            List<ConfigurationHightPressureEntry> AdditionalPumps,
            ConfigFileReader cfg)
        {
            // Generate a combined list with first the standard pump followed by all upcomming pumps.
            List<ConfigurationHightPressureEntry> pumps = new List<ConfigurationHightPressureEntry>();
            // Entry 0 is built from the base parameters; the bBasePumpParity argument is stored in
            // RTSEnabled.
            pumps.Add(new ConfigurationHightPressureEntry());
            pumps[0].Port = nBasePumpPort;
            pumps[0].Adr = nBasePumpAdr;
            pumps[0].PortBaudRate = nBasePumpBaudRate;
            pumps[0].PortDataBits = nBasePumpDataBits;
            pumps[0].PortStopBits = BasePumpStopBits;
            pumps[0].PotParity = BasePumpParity;
            pumps[0].RTSEnabled = bBasePumpParity;
            pumps[0].IsNetChannel = bBaseNetBox;
            pumps[0].IsNetwork = bIsNetwork;
            pumps[0].NetwortkAdress = IPAdress;
            pumps[0].NetworkPort = nNetworkPort;
            pumps[0].DriverDLL = BaseDriver;

            // Add the additional pumps beginning with the first pump of the additonal pumps list.
            for (int i = 0; i < AdditionalPumps.Count; i++)
            {
                // Additional pumps follow in list order, so the first additional pump delivers
                // solvent B, the next one C, and so on.
                pumps.Add(AdditionalPumps[i]);
            }

            // Setup all devices
            BaseDevice.InterfaceTyp interfaceTyp;
            // More than four entries end in the exception at the event wiring. The pumps before it
            // stay in _Pumps.
            for (int i = 0; i < pumps.Count; i++)
            {
                Device dev = new Device();
                dev.nValueErrors = 0;
                dev.nPort = pumps[i].Port;

                // Determine the interface type of the pump
                if ((pumps[i].DriverDLL == "") && (pumps[i].IsNetChannel == false) && (pumps[i].IsNetwork == false))
                {
                    interfaceTyp = BaseDevice.InterfaceTyp.MultCom;
                }
                else if ((pumps[i].IsNetwork == true) && (pumps[i].DriverDLL == ""))
                {
                    interfaceTyp = BaseDevice.InterfaceTyp.NetworkMultCom;
                }
                else if ((pumps[i].IsNetwork == true) && (pumps[i].DriverDLL != ""))
                {
                    interfaceTyp = BaseDevice.InterfaceTyp.NetworkDLLMultCOM;
                }
                else if ((pumps[i].DriverDLL == "") && (pumps[i].IsNetChannel == true))
                {
                    interfaceTyp = BaseDevice.InterfaceTyp.NetMultCom;
                }
                else if ((pumps[i].DriverDLL != "") && (pumps[i].IsNetChannel == false))
                {
                    interfaceTyp = BaseDevice.InterfaceTyp.DLLMultCom;
                }
                else if ((pumps[i].DriverDLL != "") && (pumps[i].IsNetChannel == true))
                {
                    interfaceTyp = BaseDevice.InterfaceTyp.NetDLLMultCom;
                }
                else
                {
                    interfaceTyp = BaseDevice.InterfaceTyp.Unkown;
                }

                // Create the correct object for communicating with the device
                if (interfaceTyp == BaseDevice.InterfaceTyp.MultCom)
                {
                    dev.device = new LocalMultComDevice((short)pumps[i].Port);
                }
                else if (interfaceTyp == BaseDevice.InterfaceTyp.NetMultCom)
                {
                    dev.device = new NetMultComDevice((short)pumps[i].Port);
                }
                else if (interfaceTyp == BaseDevice.InterfaceTyp.DLLMultCom)
                {
                    dev.device = new LocalDllMultComDevice(pumps[i].DriverDLL, (short)pumps[i].Port, pumps[i].PortBaudRate, pumps[i].PortDataBits, pumps[i].PortStopBits, pumps[i].PotParity, pumps[i].RTSEnabled, _Cfg);
                }
                else if (interfaceTyp == BaseDevice.InterfaceTyp.NetDLLMultCom)
                {
                    dev.device = new NetDllMultComDevice(pumps[i].DriverDLL, (short)pumps[i].Port, _Cfg);
                }
                else if (interfaceTyp == BaseDevice.InterfaceTyp.NetworkDLLMultCOM)
                {
                    dev.device = new NetworkDLLMultComDevice(pumps[i].DriverDLL, (short)pumps[i].Port, cfg, pumps[i].NetwortkAdress, pumps[i].NetworkPort);
                }
                else if (interfaceTyp == BaseDevice.InterfaceTyp.NetworkMultCom)
                {
                    dev.device = new NetworkMultComDevice(pumps[i].NetwortkAdress, pumps[i].NetworkPort);
                }
                else
                {
                    throw new System.Exception("Invalid Device Typ");
                }

                // Add a pump as peripherical device object.
                dev.device.AddPeripheralDevice(DeviceTyp.Pump, pumps[i].Adr);

                // Setup the events for the device.
                dev.device.OnError += new BaseDevice.Error(device_OnError);
                dev.device.OnIsRecieving += new BaseDevice.IsRecieving(device_OnIsRecieving);
                dev.device.OnIsSendig += new BaseDevice.IsSending(device_OnIsSendig);

                // Each index gets its own reply handler, so a reply is cached on the pump that
                // sent it.
                switch (i)
                {
                    case 0: dev.device.OnCommandRecieved += new BaseDevice.CommandRecieved(device0_OnCommandRecieved); break;
                    case 1: dev.device.OnCommandRecieved += new BaseDevice.CommandRecieved(device1_OnCommandRecieved); break;
                    case 2: dev.device.OnCommandRecieved += new BaseDevice.CommandRecieved(device2_OnCommandRecieved); break;
                    case 3: dev.device.OnCommandRecieved += new BaseDevice.CommandRecieved(device3_OnCommandRecieved); break;
                    default: throw new Exception("Invalid Pump Count. Can not setup the device events.");
                }

                _Pumps.Add(dev);
            }
        }

        /// <summary>
        /// Passes the pumps' send and receive notifications on as if they came from this one
        /// device.
        /// </summary>
        private void device_OnIsSendig(BaseDevice.CommandTyp typ, object param)
        {
            SendIsSeningEvent(typ, param);
        }

        private void device_OnIsRecieving(BaseDevice.CommandTyp typ, string recieved)
        {
            SendIsRecieving(typ, recieved);
        }

        private void device_OnError(object ErrData, BaseDevice.ErrorCode c)
        {
            bool bSuppressError = false;
            // Invalid answers to status polls are dropped, because the ask timer repeats those
            // polls. Every other error is forwarded.
            if (ErrData != null && c == ErrorCode.InvalidAnswer && ErrData is BaseDevice.CommandTyp && (BaseDevice.CommandTyp)ErrData == BaseDevice.CommandTyp.PUMPASK)
                bSuppressError = true;
            if (!bSuppressError)
                SendError(ErrData, c);
        }

        public void RegisterOutput(IntPtr CallbackFunc)
        {
            // Only DLL-based connections take the output callback; the others are left unchanged.
            foreach (Device d in _Pumps)
            {
                if(d.device is BaseMultComDLLDevice)
                {
                    (d.device as BaseMultComDLLDevice).RegisterOutput(CallbackFunc);
                }
            }
        }

        private void device0_OnCommandRecieved(BaseDevice.CommandTyp typ, object CommandData)
        {
            // A status reply is cached in Tag for GetPumpStatus and CheckPumpFlow and is not
            // forwarded. Every other reply goes through ProcessStandardCommandEvent with this
            // pump's index. The three handlers below do the same for pumps 1 to 3.
            if ((typ == BaseDevice.CommandTyp.PUMPASK) && (CommandData is BaseDevice.PumpStatusAnwser))
            {
                _Pumps[0].device.Tag = CommandData;
                return;
            }
            ProcessStandardCommandEvent(0, typ, CommandData);
        }

        private void device1_OnCommandRecieved(BaseDevice.CommandTyp typ, object CommandData)
        {
            if ((typ == BaseDevice.CommandTyp.PUMPASK) && (CommandData is BaseDevice.PumpStatusAnwser))
            {
                _Pumps[1].device.Tag = CommandData;
                return;
            }
            ProcessStandardCommandEvent(1, typ, CommandData);
        }

        private void device2_OnCommandRecieved(BaseDevice.CommandTyp typ, object CommandData)
        {
            if ((typ == BaseDevice.CommandTyp.PUMPASK) && (CommandData is BaseDevice.PumpStatusAnwser))
            {
                _Pumps[2].device.Tag = CommandData;
                return;
            }
            ProcessStandardCommandEvent(2, typ, CommandData);
        }

        private void device3_OnCommandRecieved(BaseDevice.CommandTyp typ, object CommandData)
        {
            if ((typ == BaseDevice.CommandTyp.PUMPASK) && (CommandData is BaseDevice.PumpStatusAnwser))
            {
                _Pumps[3].device.Tag = CommandData;
                return;
            }
            ProcessStandardCommandEvent(3, typ, CommandData);
        }

        private void ProcessStandardCommandEvent(int nPumpIndex, BaseDevice.CommandTyp typ, object CommandData)
        {
            bool bSend = true;
            // Only PUMPVALUE replies that carry a CommandStatus are filtered. Every other reply is
            // always forwarded.
            if ((CommandData != null) && (typ == BaseDevice.CommandTyp.PUMPVALUE) && (CommandData is BaseDevice.CommandStatus))
            {
                if ((BaseDevice.CommandStatus)CommandData == BaseDevice.CommandStatus.ERRORVAL)
                {
                    if (_TimeTableTimer.Enabled)
                    {
                        // During a run, a pump's first two consecutive ERRORVAL replies are held
                        // back, and the third and later ones are forwarded. For example, three
                        // errors in a row count 1 and 2 silently, then forward the third.
                        _Pumps[nPumpIndex].nValueErrors++;
                        if (_Pumps[nPumpIndex].nValueErrors < 3)
                            bSend = false;
                    }
                    else
                    {
                        // Outside a run, a rejected flow rolls the stored total back to the last
                        // accepted one, so later status and flow checks don't use the refused
                        // value.
                        this._fTotalValue = this._fTotalWorkingValue;
                    }
                }
                else
                {
                    // An accepted flow becomes the value that a later rejection rolls back to.
                    _fTotalWorkingValue = _fTotalValue;
                    _Pumps[nPumpIndex].nValueErrors = 0;
                }
            }
            if (bSend)
                SendCommandEvent(typ, CommandData);
        }

        public override bool SetPumpValue(float fValue)
        {
            bool ret = true;

            // The total is stored before sending, so later checks and status reports use it even
            // if a pump rejects its share.
            _fTotalValue = fValue;

            // Set the divided flow for the solvents to all pumps
            for (int i = 0; i < _Pumps.Count; i++)
            {
                switch (i)
                {
                    // Example: a total of 1.0 with A = 30 and B = 70 sends 0.3 to pump 0 and 0.7
                    // to pump 1. The results are combined with &=, so the method returns false if
                    // any pump fails.
                    case 0: ret &= _Pumps[i].device.SetPumpValue(fValue * _fSolvA / 100.0F); break;
                    case 1: ret &= _Pumps[i].device.SetPumpValue(fValue * _fSolvB / 100.0F); break;
                    case 2: ret &= _Pumps[i].device.SetPumpValue(fValue * _fSolvC / 100.0F); break;
                    case 3: ret &= _Pumps[i].device.SetPumpValue(fValue * _fSolvD / 100.0F); break;
                }
            }

            return ret;
        }

        public override bool SetPumpCycle(float fCycle)
        {
            // Every pump gets the command. &= still evaluates each call after an earlier failure,
            // and a missing device counts as a failure without stopping the loop. The forwarding
            // commands below follow the same pattern.
            bool ret = true;
            foreach (Device dev in _Pumps)
            {
                if (dev != null && dev.device != null)
                    ret &= dev.device.SetPumpCycle(fCycle);
                else
                    ret = false;
            }
            return ret;
        }

        public override bool SetPumpMin(float fMin)
        {
            bool ret = true;
            foreach (Device dev in _Pumps)
            {
                if (dev != null && dev.device != null)
                    ret &= dev.device.SetPumpMin(fMin);
                else
                    ret = false;
            }
            return ret;
        }

        public override bool SetPumpMax(float fMax)
        {
            bool ret = true;
            foreach (Device dev in _Pumps)
            {
                if (dev != null && dev.device != null)
                    ret &= dev.device.SetPumpMax(fMax);
                else
                    ret = false;
            }
            return ret;
        }

        public override bool GetPumpStatus()
        {
            // Be sure that the pump ask timer is running.
            if (!_PumpAskTimer.Enabled)
            {
                // Starting the ask timer here means the first status request also starts the
                // periodic polling of each pump.
                _PumpAskTimer.Start();
            }

            // Collect and combine the information.
            _MyPumpStatus.control = BaseDevice.PumpStatusAnwser.Control.UNKNOWN;
            _MyPumpStatus.pump = BaseDevice.PumpStatusAnwser.Pump.ON;
            _MyPumpStatus.press = 0;
            for (int i = 0; i < _Pumps.Count; i++)
            {
                if (_Pumps[i] != null)
                {
                    if (_Pumps[i].device.Tag != null)
                    {
                        if (_Pumps[i].device.Tag is BaseDevice.PumpStatusAnwser)
                        {
                            // The reported pressure is the highest pressure of any pump.
                            _MyPumpStatus.press = Math.Max(_MyPumpStatus.press, (_Pumps[i].device.Tag as BaseDevice.PumpStatusAnwser).press);
                            switch ((_Pumps[i].device.Tag as BaseDevice.PumpStatusAnwser).pump)
                            {
                                case BaseDevice.PumpStatusAnwser.Pump.OFF:
                                    // The pump state starts at ON. OFF from any pump turns it OFF
                                    // unless OVER or UNDER is already set, and OVER or UNDER
                                    // overwrite each other, so the last one in list order wins.
                                    // Example: ON, OFF and OVER give OVER.
                                    if (_MyPumpStatus.pump != BaseDevice.PumpStatusAnwser.Pump.OVER &&
                                        _MyPumpStatus.pump != BaseDevice.PumpStatusAnwser.Pump.UNDER)
                                    {
                                        _MyPumpStatus.pump = BaseDevice.PumpStatusAnwser.Pump.OFF;
                                    }
                                    break;

                                case BaseDevice.PumpStatusAnwser.Pump.UNDER:
                                    _MyPumpStatus.pump = BaseDevice.PumpStatusAnwser.Pump.UNDER;
                                    break;

                                case BaseDevice.PumpStatusAnwser.Pump.OVER:
                                    _MyPumpStatus.pump = BaseDevice.PumpStatusAnwser.Pump.OVER;
                                    break;
                            }
                        }
                    }
                }
            }

            // The flow is the commanded total, not a sum of the flows the pumps reported. The
            // solvents are rounded to DISPLAY_PRECISION.
            _MyPumpStatus.value = _fTotalValue;
            _MyPumpStatus.solvents.SolventA = (float)Math.Round(_fSolvA, DISPLAY_PRECISION);
            _MyPumpStatus.solvents.SolventB = (float)Math.Round(_fSolvB, DISPLAY_PRECISION);
            _MyPumpStatus.solvents.SolventC = (float)Math.Round(_fSolvC, DISPLAY_PRECISION);
            _MyPumpStatus.solvents.SolventD = (float)Math.Round(_fSolvD, DISPLAY_PRECISION);

            if (_bRunning)
            {
                _MyPumpStatus.table = BaseDevice.PumpStatusAnwser.PumpTable.RUN;
                // The run time is the number of whole seconds since StartPump set _PumpStart.
                _MyPumpStatus.time = (uint)DateTime.Now.Subtract(_PumpStart).TotalSeconds;
            }
            else
            {
                _MyPumpStatus.table = BaseDevice.PumpStatusAnwser.PumpTable.LOADED;
                _MyPumpStatus.time = 0;
            }

            // Fire event.
            SendCommandEvent(BaseDevice.CommandTyp.PUMPASK, _MyPumpStatus);

            // Always returns true; the merged status arrives through the PUMPASK event.
            return true;
        }

        public override bool DirectPumpCommand(string Command)
        {
            bool ret = true;
            foreach (Device dev in _Pumps)
            {
                if (dev != null && dev.device != null)
                    ret &= dev.device.DirectPumpCommand(Command);
                else
                    ret = false;
            }
            return ret;
        }

        public override bool StartPump()
        {
            bool ret = true;
            _CurrentTimeTableLine = 0;
            _bCurrentCommandProcceded = false;
            foreach (Device dev in _Pumps)
            {
                if (dev != null && dev.device != null)
                    ret &= dev.device.StartPump();
                else
                    ret = false;
            }
            // The run counts as started only when every pump started. The start time is set in
            // either case, but the timetable timer starts only on full success.
            _bRunning = ret;
            _PumpStart = DateTime.Now;
            if (_bRunning)
                _TimeTableTimer.Start();
            return ret;
        }

        public override bool StopPump()
        {
            bool ret = true;
            foreach (Device dev in _Pumps)
            {
                if (dev != null && dev.device != null)
                    ret &= dev.device.StopPump();
                else
                    ret = false;
            }
            // The run ends and the timer stops whatever the pumps returned. The flow and solvent
            // values stay as last set.
            _bRunning = false;
            _TimeTableTimer.Stop();
            return ret;
        }

        public override bool PumpClear()
        {
            // The table is stored by reference in LoadTTable, so Clear also empties the list the
            // caller passed in.
            if (_TimeTable != null)
            {
                _TimeTableTimer.Stop();
                _CurrentTimeTableLine = 0;
                _TimeTable.Clear();
                _TimeTable = null;
                _bRunning = false;
            }
            bool ret = true;
            foreach (Device dev in _Pumps)
            {
                if (dev != null && dev.device != null)
                    ret &= dev.device.PumpClear();
                else
                    ret = false;
            }
            return ret;
        }

        public override bool PumpInit()
        {
            bool ret = true;
            // Runs every line timed at 0 minutes at once, in table order, and moves the index on
            // by one for each. Lines at 0, 0 and 5 minutes leave the index at 2.
            _CurrentTimeTableLine = 0;
            foreach (Device dev in _Pumps)
            {
                if (dev != null && dev.device != null)
                    ret &= dev.device.PumpInit();
                else
                    ret = false;
            }
            if (_TimeTable != null)
            {
                for (int i = 0; i < _TimeTable.Count; i++)
                {
                    if (_TimeTable[i].Time == 0.0F)
                    {
                        ProcessTimeTableLine(_TimeTable[i]);
                        _CurrentTimeTableLine++;
                    }
                }

            }
            return ret;
        }

        public override bool SetPumpTime(long time)
        {
            bool ret = true;
            foreach (Device dev in _Pumps)
            {
                if (dev != null && dev.device != null)
                    ret &= dev.device.SetPumpTime(time);
                else
                    ret = false;
            }
            return ret;
        }


        public override int CountCommands(BaseDevice.CommandTyp ct)
        {
            int nRet = 0;
            // PUMPASK always counts as zero, because the single pumps are polled by the ask timer.
            if (ct == BaseDevice.CommandTyp.PUMPASK)
                return 0;
            foreach (Device dev in _Pumps)
            {
                if (dev != null && dev.device != null)
                    nRet = Math.Max(nRet, dev.device.CountCommands(ct));
            }
            return nRet;
        }

        public override bool LoadTTable(List<BaseDevice.TimeTablePoint> Gradient)
        {
            // No checks are made on the table. It is used as given, and its times are in minutes
            // after StartPump.
            _CurrentTimeTableLine = 0;
            _TimeTable = Gradient;
            return true;
        }




        /// <summary>
        /// Set the divided flow for all pumps
        /// </summary>
        public override bool SetPumpSolvents(float fSolvA, float fSolvB, float fSolvC)
        {
            bool ret = true;

            _fSolvA = fSolvA;
            _fSolvB = fSolvB;
            _fSolvC = fSolvC;
            // D is the remainder of 100 %, so A = 20, B = 30 and C = 10 give D = 40.
            _fSolvD = 100.0F - fSolvA - fSolvB - fSolvC;

            foreach (Device dev in _Pumps)
            {
                if (dev != null && dev.device != null)
                    ret &= dev.device.SetPumpSolvents(100.0F, 0.0F, 0.0F);
                else
                    ret = false;
            }

            ret &= SetPumpValue(_fTotalValue);


            return ret;
        }

        public override void CancelAllCommando()
        {
            try
            {
                // An exception from one device ends the loop, so later pumps are not cancelled,
                // and the exception is not passed on.
                foreach (Device dev in _Pumps)
                {
                    if (dev != null && dev.device != null)
                        dev.device.CancelAllCommando();
                }
            }
            catch(Exception) { }
        }

        public override void FilterCommandProgression(BaseDevice.CommandTyp t)
        {
            try
            {
                // An exception from one device ends the loop here too, and the remaining pumps
                // don't get the filter.
                foreach (Device dev in _Pumps)
                {
                    if (dev != null && dev.device != null)
                        dev.device.FilterCommandProgression(t);
                }
            }
            catch (Exception) { }
        }
    }
}
