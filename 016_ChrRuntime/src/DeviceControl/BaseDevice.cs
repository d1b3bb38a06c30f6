using System;
using System.Collections.Generic;

namespace ChrRuntime.DeviceControl
{
    /// <summary>
    /// Base of every device connection: the peripheral devices (pump, autosampler, detector) that
    /// answer on it under their addresses, the commands they take, the answers they give and the
    /// events that report them.
    /// </summary>
    public abstract class BaseDevice
    {
        public enum CommandTyp
        {
            Idle,
            PUMPASK, PUMPID, PUMPSTART, PUMPSTOP, PUMPMIN, PUMPMAX, PUMPVALUE, PUMPSOLVENTS,
            PUMPINIT, PUMPCLEAR, PUMPTIME, PUMPGRAD, PUMPCYCLE,
            AUTOSSTATUS, AUTOSID, AUTOSVIAL, AUTOSVOLUME, AUTOSINJECT, AUTOSTIME, AUTOSLOOP,
            AUTOSREP, AUTOSLAST, AUTOSPROG, AUTOSSTART, AUTOSINJECTION, AUTOSREADY, AUTOSSTOP,
            DETECTORASK, DETECTORID, DETECTORWAVE, DETECTORRANGE, DETECTORZERO,
            DirectPumpCommand, DirectAutosamplerCommand, DirectDetectorCommand,
            /// <summary>The pump status enquiry, as PumpExtension (037) names it.</summary>
            CmdEnquiry = PUMPASK
        }

        public enum InterfaceTyp { MultCom, NetMultCom, DLLMultCom, NetDLLMultCom, NetworkMultCom, NetworkDLLMultCOM, Unkown }

        public enum DeviceTyp { Pump, Autosampler, UVDetector, Unkown }

        public enum ErrorCode
        {
            TimeOut, CanNotSend, InvalidAnswer, InkommingCommandToLong, CustomAutosamplerError,
            FalsePumpDevice, FalseAutosamplerDevice, FalseDetectorDevis, CanNotInit
        }

        /// <summary>
        /// The answer to a plain command. The callers name the refusal Error, ERRORVAL and FAILED.
        /// </summary>
        public enum CommandStatus { OK, Error, ERRORVAL = Error, FAILED = Error }

        public class PumpStatusAnwser
        {
            /// <summary>ON pumps; OVER and UNDER are the pressure limits. The callers' other names stand beside.</summary>
            public enum Pump { ON, OFF, UNDER, OVER, DISCONNECTED, FLOW = ON, On = ON, TooMuch = OVER, TooLess = UNDER }
            public enum PumpTable { RUN, FULL, EMPTY, HOLD, LOADED }
            public enum Control { FLOW, UNKNOWN }

            public class Solvents
            {
                public float SolventA, SolventB, SolventC, SolventD;
            }

            public PumpTable table;
            public Pump pump;
            public Control control;
            public Solvents solvents;
            /// <summary>Flow.</summary>
            public float value;
            public float press;
            /// <summary>Seconds since the time table started.</summary>
            public uint time;
        }

        public class DetectorStatusAnwser
        {
            public enum DetectorStatus { READY, WRONG }
            public DetectorStatus Status;
            public int nWave, nAbs;
        }

        public class AutosamplerStatusAnwser
        {
            public enum AutosamplerStatus { VIAL_FOUND, POT_FAILED, START, INJECTED, HOLD, READY, CONTINUED, NO_VIAL, STATUS_ERROR }
            public AutosamplerStatus Status;
            public float fVolume;
            public int nVial, nLast, nTime, nRepeats, nElapsed, nOven, nSetup, nSyringe;
        }

        /// <summary>
        /// One line of a pump time table: at Time (minutes) either the solvents or one value (flow,
        /// minimum or maximum pressure).
        /// </summary>
        public class TimeTablePoint
        {
            public enum TimeProgrammableCommands { PUMPSOLVENTS, PUMPVALUE, PUMPMIN, PUMPMAX }

            public TimeProgrammableCommands ProgrammableCommand;
            public float Time;
            public float Value;
            public PumpStatusAnwser.Solvents Solvents;

            public TimeTablePoint(float fTime, float fSolvA, float fSolvB, float fSolvC, float fSolvD)
            {
                ProgrammableCommand = TimeProgrammableCommands.PUMPSOLVENTS;
                Time = fTime;
                Solvents = new PumpStatusAnwser.Solvents { SolventA = fSolvA, SolventB = fSolvB, SolventC = fSolvC, SolventD = fSolvD };
            }

            public TimeTablePoint(TimeProgrammableCommands Command, float fTime, float fValue)
            {
                ProgrammableCommand = Command;
                Time = fTime;
                Value = fValue;
            }
        }

        public class PeripheralDevice
        {
            public DeviceTyp Typ;
            public int Address;
        }

        public class InvalidAnswerException : Exception { }

        public class CustomErrorException : Exception
        {
            public string ErrorString;
            public CustomErrorException(string error) : base(error) { ErrorString = error; }
        }

        public delegate void CommandRecieved(CommandTyp typ, object CommandData);
        public delegate void Error(object ErrData, ErrorCode c);
        public delegate void IsSending(CommandTyp typ, object param);
        public delegate void IsRecieving(CommandTyp typ, string recieved);

        public event CommandRecieved OnCommandRecieved;
        public event Error OnError;
        public event IsSending OnIsSendig;
        public event IsRecieving OnIsRecieving;

        protected bool bIsWorking;
        protected InterfaceTyp myITyp = InterfaceTyp.Unkown;
        protected List<PeripheralDevice> ControlledDevices = new List<PeripheralDevice>();

        /// <summary>The owner's own data, such as the last status answer.</summary>
        public object Tag;

        protected void SendCommandEvent(CommandTyp typ, object CommandData)
        {
            CommandRecieved e = OnCommandRecieved;
            if (e != null) e(typ, CommandData);
        }

        protected void SendError(object ErrData, ErrorCode c)
        {
            Error e = OnError;
            if (e != null) e(ErrData, c);
        }

        protected void SendIsSeningEvent(CommandTyp typ, object param)
        {
            IsSending e = OnIsSendig;
            if (e != null) e(typ, param);
        }

        protected void SendIsRecieving(CommandTyp typ, string recieved)
        {
            IsRecieving e = OnIsRecieving;
            if (e != null) e(typ, recieved);
        }

        public virtual void AddPeripheralDevice(DeviceTyp Typ, int Address)
        {
            DelPeripheralDevice(Typ);
            ControlledDevices.Add(new PeripheralDevice { Typ = Typ, Address = Address });
        }

        public void DelPeripheralDevice(DeviceTyp Typ)
        {
            ControlledDevices.RemoveAll(d => d.Typ == Typ);
        }

        /// <summary>The address of the device of this type on this connection, -1 if there is none.</summary>
        public int GetDeviceAddress(DeviceTyp Typ)
        {
            PeripheralDevice dev = ControlledDevices.Find(d => d.Typ == Typ);
            return dev == null ? -1 : dev.Address;
        }

        public static DeviceTyp GetDeviceTypeFromCommannd(CommandTyp typ)
        {
            if ((typ >= CommandTyp.PUMPASK && typ <= CommandTyp.PUMPCYCLE) || typ == CommandTyp.DirectPumpCommand)
                return DeviceTyp.Pump;
            if ((typ >= CommandTyp.AUTOSSTATUS && typ <= CommandTyp.AUTOSSTOP) || typ == CommandTyp.DirectAutosamplerCommand)
                return DeviceTyp.Autosampler;
            if ((typ >= CommandTyp.DETECTORASK && typ <= CommandTyp.DETECTORZERO) || typ == CommandTyp.DirectDetectorCommand)
                return DeviceTyp.UVDetector;
            return DeviceTyp.Unkown;
        }

        public virtual void Close()
        {
        }

        public abstract void CheckDevices();
        public abstract void CancelAllCommando();
        public abstract int CountCommands(CommandTyp ct);
        public abstract void FilterCommandProgression(CommandTyp t);
        public abstract bool DirectPumpCommand(String Command);
        public abstract bool DirectAutosamplerCommand(String Command);
        public abstract bool DirectDetectorCommand(String Command);
        public abstract bool SetPumpCycle(float fCycle);
        public abstract bool GetPumpStatus();
        public abstract bool GetAutosamplerStatus();
        public abstract bool GetDetectorStatus();
        public abstract bool SetAutosamplerVial(int nVial);
        public abstract bool SetAutosamplerVolume(float fVolume);
        public abstract bool AutosamplerInject();
        public abstract bool SetAutosamplerTime(int nTime);
        public abstract bool SetAutosamplerLoop(int nLoop);
        public abstract bool SetAutosamplerRepeat(int nRepeat);
        public abstract bool SetAutosamplerLast(int nLast);
        public abstract bool AutosamplerProg();
        public abstract bool AutosamplerStart();
        public abstract bool AutosamplerInjection();
        public abstract bool AutosamplerReady();
        public abstract bool AutosamplerStop();
        public abstract bool SetDetectorWavelength(int nWavelength);
        public abstract bool SetDetectorRange(int nRange);
        public abstract bool SetDetectorZero();
        public abstract bool GetAutsamplerID();
        public abstract bool GetDetectorID();
        public abstract bool GetPumpID();
        public abstract bool SetPumpMin(float fMin);
        public abstract bool SetPumpMax(float fMax);
        public abstract bool SetPumpValue(float fValue);
        public abstract bool SetPumpSolvents(float fSolvA, float fSolvB, float fSolvC);
        public abstract bool StartPump();
        public abstract bool StopPump();
        public abstract bool PumpInit();
        public abstract bool PumpClear();
        public abstract bool SetPumpTime(long time);
        public abstract bool LoadTTable(List<TimeTablePoint> Gradient);
    }
}
