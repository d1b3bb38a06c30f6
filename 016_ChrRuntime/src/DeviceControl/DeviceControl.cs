using System;
using System.Collections.Generic;
using System.IO.Ports;
using RALRONEX;

namespace ChrRuntime.DeviceControl
{
    /// <summary>
    /// The instrument's devices as the configuration names them: the pump (several pumps for a
    /// software high pressure gradient), the autosampler and the detector, each on its connection
    /// (devices on the same connection share it under their addresses), and the valves. Every call
    /// goes to the device of its kind; the devices' events come out of one set of events.
    /// </summary>
    public class DeviceControl : IDisposable
    {
        public delegate void InitReady();
        public delegate void IgnoreDevice(BaseDevice.DeviceTyp typ);

        public event InitReady OnInitReady;
        public event IgnoreDevice OnIgnoreDevice;
        public event BaseDevice.Error OnError;
        public event BaseDevice.CommandRecieved OnCommandRecieved;
        public event BaseDevice.IsSending OnSending;
        public event BaseDevice.IsRecieving OnIsRecieving;

        private ConfigFileReader _Cfg;
        private ValveTalker _Valves;
        private BaseDevice _Pump, _Sampler, _Detector;
        private Dictionary<string, BaseDevice> _Devices = new Dictionary<string, BaseDevice>();
        /// <summary>The commands sent by DeviceInit that are still unanswered, by type.</summary>
        private Dictionary<BaseDevice.CommandTyp, int> _InitCommands = new Dictionary<BaseDevice.CommandTyp, int>();
        private bool _bEventsStopped;

        public DeviceControl(ConfigFileReader cfg)
        {
            _Cfg = cfg;
            _Valves = new ValveTalker(cfg.GetValves());
        }

        public ConfigFileReader Configuration { get { return _Cfg; } }
        public ValveTalker Valves { get { return _Valves; } }
        public BaseDevice PumpDevice { get { return _Pump; } }
        public BaseDevice AutosamplerDevice { get { return _Sampler; } }

        public bool AutosamplerAvailable()
        {
            return _Sampler != null;
        }

        /// <summary>True when a device's driver DLL can print its communication.</summary>
        public bool IsDebugPrintAvailable
        {
            get
            {
                foreach (BaseDevice d in _Devices.Values)
                    if (d is BaseMultComDLLDevice || d is SoftwareHighPressureGradient)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// Connects the configured devices, checks their identities and sends them their configured
        /// settings; OnInitReady follows once all of these are answered (or failed). Returns false
        /// when no device could be connected. The valves' drivers are opened as well.
        /// </summary>
        public bool DeviceInit()
        {
            _Valves.Open();
            ConfigFileReader.Pump p = _Cfg.GetPump();
            ConfigFileReader.Sampler s = _Cfg.GetSampler();
            ConfigFileReader.Detector d = _Cfg.GetDetector();
            if (p != null)
            {
                if (p.HightPressureData != null && p.HightPressureData.Count > 0)
                {
                    try
                    {
                        SoftwareHighPressureGradient hp = new SoftwareHighPressureGradient(_Cfg);
                        hp.SetHightPressurePumps(p.nPort, p.nAdr, p.nBaudRate, p.nDataBits, p.StopBits, p.Parity, p.RTSEnabled, p.bIsNetChannel,
                            p.bIsNetwork, p.NetworkAdress, p.nNetworPort, p.strDLL ?? "", p.HightPressureData, _Cfg);
                        _Pump = Register("HighPressure", hp);
                    }
                    catch (Exception e)
                    {
                        CanNotInit(BaseDevice.DeviceTyp.Pump, e);
                    }
                }
                else
                    _Pump = Connect(BaseDevice.DeviceTyp.Pump, p.nAdr, p.nPort, p.nBaudRate, p.nDataBits, p.StopBits, p.Parity, p.RTSEnabled,
                        p.strDLL, p.bIsNetChannel, p.bIsNetwork, p.NetworkAdress, p.nNetworPort);
            }
            if (s != null)
                _Sampler = Connect(BaseDevice.DeviceTyp.Autosampler, s.nAdr, s.nPort, s.nBaudRate, s.nDataBits, s.StopBits, s.Parity, s.RTSEnabled,
                    s.strDLL, s.bIsNetChannel, s.bIsNetwork, s.NetworkAdress, s.nNetworPort);
            if (d != null)
                _Detector = Connect(BaseDevice.DeviceTyp.UVDetector, d.nAdr, d.nPort, d.nBaudRate, d.nDataBits, d.StopBits, d.Parity, d.RTSEnabled,
                    d.strDLL, d.bIsNetChannel, d.bIsNetwork, d.NetworkAdress, d.nNetworPort);
            if (_Pump == null && _Sampler == null && _Detector == null)
                return false;

            lock (_InitCommands)
            {
                foreach (BaseDevice dev in _Devices.Values)
                    if (!(dev is SoftwareHighPressureGradient))
                        dev.CheckDevices();
                if (_Pump != null)
                {
                    InitCommand(BaseDevice.CommandTyp.PUMPMIN, _Pump.SetPumpMin(p.nMin));
                    InitCommand(BaseDevice.CommandTyp.PUMPMAX, _Pump.SetPumpMax(p.nMax));
                }
                if (_Sampler != null)
                    InitCommand(BaseDevice.CommandTyp.AUTOSLOOP, _Sampler.SetAutosamplerLoop(s.nLoop));
                if (_Detector != null)
                {
                    InitCommand(BaseDevice.CommandTyp.DETECTORWAVE, _Detector.SetDetectorWavelength(d.nWavelength));
                    InitCommand(BaseDevice.CommandTyp.DETECTORRANGE, _Detector.SetDetectorRange(d.nRange));
                }
            }
            return true;
        }

        private void InitCommand(BaseDevice.CommandTyp typ, bool bQueued)
        {
            if (bQueued)
                _InitCommands[typ] = (_InitCommands.ContainsKey(typ) ? _InitCommands[typ] : 0) + 1;
        }

        /// <summary>Counts an answer or a failure of an init command; the last one makes init ready.</summary>
        private void InitAnswered(BaseDevice.CommandTyp typ)
        {
            bool bReady = false;
            lock (_InitCommands)
            {
                if (_InitCommands.ContainsKey(typ))
                {
                    if (--_InitCommands[typ] == 0)
                        _InitCommands.Remove(typ);
                    bReady = _InitCommands.Count == 0;
                }
            }
            InitReady e = OnInitReady;
            if (bReady && e != null && !_bEventsStopped)
                e();
        }

        /// <summary>
        /// The connection of a device: the one already opened for the same port or address, or a
        /// new one of the kind the configuration names. A connection that cannot be made is
        /// reported (CanNotInit) and the device ignored.
        /// </summary>
        private BaseDevice Connect(BaseDevice.DeviceTyp typ, int nAdr, int nPort, int nBaudRate, int nDataBits, StopBits stopBits, Parity parity,
            bool bRTS, string strDLL, bool bNetChannel, bool bNetwork, string NetworkAdress, int nNetworkPort)
        {
            if (strDLL == null)
                strDLL = "";
            string key = bNetwork ? NetworkAdress + ":" + nNetworkPort : (bNetChannel ? "NET" : "COM") + nPort;
            try
            {
                BaseDevice dev;
                if (!_Devices.TryGetValue(key, out dev))
                {
                    if (bNetwork && strDLL == "")
                        dev = new NetworkMultComDevice(NetworkAdress, nNetworkPort);
                    else if (bNetwork)
                        dev = new NetworkDLLMultComDevice(strDLL, (short)nPort, _Cfg, NetworkAdress, nNetworkPort);
                    else if (bNetChannel && strDLL == "")
                        dev = new NetMultComDevice((short)nPort);
                    else if (bNetChannel)
                        dev = new NetDllMultComDevice(strDLL, (short)nPort, _Cfg);
                    else if (strDLL != "")
                        dev = new LocalDllMultComDevice(strDLL, (short)nPort, nBaudRate, nDataBits, stopBits, parity, bRTS, _Cfg);
                    else
                        dev = new LocalMultComDevice((short)nPort);
                    Register(key, dev);
                }
                dev.AddPeripheralDevice(typ, nAdr);
                return dev;
            }
            catch (Exception e)
            {
                CanNotInit(typ, e);
                return null;
            }
        }

        private BaseDevice Register(string key, BaseDevice dev)
        {
            dev.OnCommandRecieved += Device_OnCommandRecieved;
            dev.OnError += Device_OnError;
            dev.OnIsSendig += Device_OnIsSendig;
            dev.OnIsRecieving += Device_OnIsRecieving;
            _Devices[key] = dev;
            return dev;
        }

        private void CanNotInit(BaseDevice.DeviceTyp typ, Exception e)
        {
            Device_OnError(typ.ToString() + ": " + e.Message, BaseDevice.ErrorCode.CanNotInit);
            Ignore(typ);
        }

        private void Ignore(BaseDevice.DeviceTyp typ)
        {
            IgnoreDevice e = OnIgnoreDevice;
            if (e != null && !_bEventsStopped)
                e(typ);
        }

        private void Device_OnCommandRecieved(BaseDevice.CommandTyp typ, object CommandData)
        {
            BaseDevice.CommandRecieved e = OnCommandRecieved;
            if (e != null && !_bEventsStopped)
                e(typ, CommandData);
            InitAnswered(typ);
        }

        /// <summary>
        /// A device that does not answer its identity, or answers another one, is ignored from
        /// then on.
        /// </summary>
        private void Device_OnError(object ErrData, BaseDevice.ErrorCode c)
        {
            BaseDevice.Error e = OnError;
            if (e != null && !_bEventsStopped)
                e(ErrData, c);
            BaseDevice.DeviceTyp ignored = BaseDevice.DeviceTyp.Unkown;
            if (c == BaseDevice.ErrorCode.FalsePumpDevice)
                ignored = BaseDevice.DeviceTyp.Pump;
            else if (c == BaseDevice.ErrorCode.FalseAutosamplerDevice)
                ignored = BaseDevice.DeviceTyp.Autosampler;
            else if (c == BaseDevice.ErrorCode.FalseDetectorDevis)
                ignored = BaseDevice.DeviceTyp.UVDetector;
            else if (ErrData is BaseDevice.CommandTyp)
            {
                BaseDevice.CommandTyp typ = (BaseDevice.CommandTyp)ErrData;
                if (typ == BaseDevice.CommandTyp.PUMPID || typ == BaseDevice.CommandTyp.AUTOSID || typ == BaseDevice.CommandTyp.DETECTORID)
                {
                    ignored = BaseDevice.GetDeviceTypeFromCommannd(typ);
                    BaseDevice dev = GetDevice(ignored);
                    if (dev != null)
                        dev.DelPeripheralDevice(ignored);
                }
                InitAnswered(typ);
            }
            if (ignored != BaseDevice.DeviceTyp.Unkown)
                Ignore(ignored);
        }

        private void Device_OnIsSendig(BaseDevice.CommandTyp typ, object param)
        {
            BaseDevice.IsSending e = OnSending;
            if (e != null && !_bEventsStopped)
                e(typ, param);
        }

        private void Device_OnIsRecieving(BaseDevice.CommandTyp typ, string recieved)
        {
            BaseDevice.IsRecieving e = OnIsRecieving;
            if (e != null && !_bEventsStopped)
                e(typ, recieved);
        }

        private BaseDevice GetDevice(BaseDevice.DeviceTyp typ)
        {
            switch (typ)
            {
                case BaseDevice.DeviceTyp.Pump: return _Pump;
                case BaseDevice.DeviceTyp.Autosampler: return _Sampler;
                case BaseDevice.DeviceTyp.UVDetector: return _Detector;
            }
            return null;
        }

        #region pump
        public bool GetPumpStatus() { return _Pump != null && _Pump.GetPumpStatus(); }
        public bool StartPump() { return _Pump != null && _Pump.StartPump(); }
        public bool StopPump() { return _Pump != null && _Pump.StopPump(); }
        public bool SetPumpValue(float fValue) { return _Pump != null && _Pump.SetPumpValue(fValue); }
        public bool SetPumpSolvents(float fSolvA, float fSolvB, float fSolvC) { return _Pump != null && _Pump.SetPumpSolvents(fSolvA, fSolvB, fSolvC); }
        public bool PumpInit() { return _Pump != null && _Pump.PumpInit(); }
        public bool PumpClear() { return _Pump != null && _Pump.PumpClear(); }
        public bool LoadPumpGradient(List<BaseDevice.TimeTablePoint> Gradient) { return _Pump != null && _Pump.LoadTTable(Gradient); }
        #endregion

        #region autosampler
        public bool GetAutosamplerStatus() { return _Sampler != null && _Sampler.GetAutosamplerStatus(); }
        public bool SetAutosamplerVial(int nVial) { return _Sampler != null && _Sampler.SetAutosamplerVial(nVial); }
        public bool SetAutosamplerLast(int nLast) { return _Sampler != null && _Sampler.SetAutosamplerLast(nLast); }
        public bool SetAutosamplerRepeat(int nRepeat) { return _Sampler != null && _Sampler.SetAutosamplerRepeat(nRepeat); }
        public bool SetAutosamplerVolume(float fVolume) { return _Sampler != null && _Sampler.SetAutosamplerVolume(fVolume); }
        public bool SetAutosamplerTime(int nTime) { return _Sampler != null && _Sampler.SetAutosamplerTime(nTime); }
        public bool AutosamplerProg() { return _Sampler != null && _Sampler.AutosamplerProg(); }
        public bool AutosamplerStart() { return _Sampler != null && _Sampler.AutosamplerStart(); }
        public bool AutosamplerInjection() { return _Sampler != null && _Sampler.AutosamplerInjection(); }
        public bool AutosamplerReady() { return _Sampler != null && _Sampler.AutosamplerReady(); }
        public bool AutosamplerStop() { return _Sampler != null && _Sampler.AutosamplerStop(); }
        #endregion

        #region detector
        public bool SetDetectorWavelength(int nWavelength) { return _Detector != null && _Detector.SetDetectorWavelength(nWavelength); }
        public bool SetDetectorRange(int nRange) { return _Detector != null && _Detector.SetDetectorRange(nRange); }
        public bool SetDetectorZero() { return _Detector != null && _Detector.SetDetectorZero(); }
        #endregion

        #region direct commands
        /// <summary>An optional parameter's command with its value: "command=value".</summary>
        public bool DirectPumpCmd(string Command, string Value) { return _Pump != null && _Pump.DirectPumpCommand(Command + "=" + Value); }
        public bool DirectAutosamplerCmd(string Command, string Value) { return _Sampler != null && _Sampler.DirectAutosamplerCommand(Command + "=" + Value); }
        public bool DirectDetectorCmd(string Command, string Value) { return _Detector != null && _Detector.DirectDetectorCommand(Command + "=" + Value); }
        #endregion

        /// <summary>Drops the queued commands of every device.</summary>
        public void CancelAllCommands()
        {
            foreach (BaseDevice d in _Devices.Values)
                d.CancelAllCommando();
        }

        /// <summary>Drops the queued commands of one type from the device of that kind.</summary>
        public void FilterCommandProgression(BaseDevice.DeviceTyp Device, BaseDevice.CommandTyp Command)
        {
            BaseDevice d = GetDevice(Device);
            if (d != null)
                d.FilterCommandProgression(Command);
        }

        /// <summary>No event is raised from now on.</summary>
        public void StopAllEvents()
        {
            _bEventsStopped = true;
        }

        /// <summary>Hands the driver DLLs the function they print their communication to (IntPtr.Zero: none).</summary>
        public void RegisterDebugOutput(IntPtr CallbackFunc)
        {
            foreach (BaseDevice d in _Devices.Values)
            {
                if (d is BaseMultComDLLDevice)
                    (d as BaseMultComDLLDevice).RegisterOutput(CallbackFunc);
                else if (d is SoftwareHighPressureGradient)
                    (d as SoftwareHighPressureGradient).RegisterOutput(CallbackFunc);
            }
        }

        public void Dispose()
        {
            StopAllEvents();
            foreach (BaseDevice d in _Devices.Values)
                d.Close();
            _Devices.Clear();
            _Valves.Close();
        }
    }
}
